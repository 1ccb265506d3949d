namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Marks a response that arrives as an XML message.
    /// </summary>
    public interface ISmartFoxXmlResponsePacket : ISmartFoxPacket
    {
    }
}
