namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Marks a response that arrives as a JSON message.
    /// </summary>
    public interface ISmartFoxJsonResponsePacket : ISmartFoxPacket
    {
    }
}
