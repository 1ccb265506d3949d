using Wellezo.Casino.Platform.Zoom;

namespace Wellezo.Casino.Platform.Network
{
    /// <summary>
    /// Contains different reasons we can be returned in a disconnect:
    /// </summary>
    public enum DisconnectReason
    {
        Client_Disposed = 0,
        Client_FailedToConnect = 1,
        Client_SocketError = 2,
        Client_EncounteredError = 3,
        Client_TimeOutChecker_Alert = 4
    }
}
