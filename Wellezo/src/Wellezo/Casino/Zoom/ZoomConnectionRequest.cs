namespace Wellezo.Casino.Zoom
{
    using Wellezo.Casino.Network;

    /// <summary>
    /// Asks the EP where the Zoom server is for the logged-in user: the answer holds its "host" and "port"
    /// and the user's "hash" ("hash:timestamp") that the connection request shows the server.
    /// </summary>
    public class ZoomConnectionRequest : EPRequest
    {
        public const string CommandName = "getZoomConnection";

        public const string ZidKey = "zid";

        public ZoomConnectionRequest(string zid) : base(CommandName)
        {
            this.AddParameter(ZidKey, zid);
        }
    }
}
