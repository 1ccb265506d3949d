namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Parent object for all smartfox packet types both request and response
    /// </summary>
    public interface ISmartFoxPacket
    {
        string actionKey
        {
            get;
        }

        string commandKey
        {
            get;
        }

    }
}
