using System;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.Zoom.Handler;
using NetworkClient = Wellezo.Casino.Platform.Network.Client;

namespace Wellezo.Casino.Platform.Zoom
{
    /// <summary>
    /// The socket to the Zoom server: connects to a host and port, sends raw strings, and parses the
    /// 0-terminated messages it receives into packets. Connected, disconnected and error events report
    /// the connection state.
    /// </summary>
    public class ZoomConnection : IDisposable
    {
        public const string Channel = "Zoom";

        private NetworkClient client;
        private StringHandler handler;

        public delegate void IncomingPacketQueuedHandler();
        public delegate void ConnectedHandler();
        public delegate void DisconnectedHandler(DisconnectReason reason, Exception e);
        public delegate void ErrorHandler(Exception e);

        public event IncomingPacketQueuedHandler IncomingPacketQueued;
        public event ConnectedHandler Connected;
        public event DisconnectedHandler Disconnected;
        public event ErrorHandler Error;

        public ZoomConnection()
        {
            this.client = new NetworkClient(Channel);
            this.handler = new StringHandler();
            this.client.ConnectError += this.OnClientError;
            this.client.Connected += delegate { ConnectedHandler h = this.Connected; if (h != null) h(); };
            this.client.Disconnected += delegate(DisconnectReason reason, string message, Exception e) { DisconnectedHandler h = this.Disconnected; if (h != null) h(reason, e); };
            this.client.IncomingMessageQueued += delegate { IncomingPacketQueuedHandler h = this.IncomingPacketQueued; if (h != null) h(); };
        }

        public void Connect(string host, int port)
        {
            this.client.Connect(host, port);
        }

        public void SendMessage(string message)
        {
            this.client.WriteMessage(message);
        }

        /// <summary>
        /// Takes the next incoming message off the queue and parses it into its packet; a message that
        /// fails to parse is reported through the Error event and skipped.
        /// </summary>
        public bool TryGetNextPacket(out IZoomPacket packet)
        {
            string message;
            while (this.client.TryReadMessage(out message))
            {
                try
                {
                    packet = this.handler.Process(message);
                    return true;
                }
                catch (Exception e)
                {
                    this.OnClientError(e);
                }
            }
            packet = null;
            return false;
        }

        public void Dispose()
        {
            this.client.Dispose();
        }

        private void OnClientError(Exception exception)
        {
            ErrorHandler h = this.Error;
            if (h != null)
            {
                h(exception);
            }
        }
    }
}
