namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Marks a response that arrives as a '%'-separated string message.
    /// </summary>
    public interface ISmartFoxStringResponsePacket : ISmartFoxPacket
    {
    }
}
