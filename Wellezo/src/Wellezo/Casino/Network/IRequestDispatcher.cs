namespace Wellezo.Casino.Network
{
    /// <summary>
    /// IRequestDispatcher is a bridge object that deals with taking our serialized packets and
    /// encapsulating it into a request for a specific network.
    /// </summary>
    public interface IRequestDispatcher
    {
        /// <summary>
        /// Constructs a request for the IRequestDispatcher network using the data provided.
        /// the request is re sent through the normal HttpManager callback system so that
        /// all Http Error callbacks and timeout management is normalized.
        /// </summary>
        /// <param name="request">The server request to process.</param>
        /// <param name="callback">The callback to handle when the servers response is processed or fails by errors.</param>
        void SendRequest(ServerRequest request, ServerRequestResponseHandler callback);
    }

    /// <summary>
    /// The callback handler for IRequestDispatchers
    /// </summary>
    public delegate void ServerRequestResponseHandler(bool successful, int errorCode, byte[] rawData);
}
