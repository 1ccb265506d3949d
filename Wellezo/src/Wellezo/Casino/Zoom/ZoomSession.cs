/*
 * Wraps a ZoomConnection and routes each incoming packet by command key to its registered handler,
 * while global handlers see every packet. Callers register handlers, call Connect with a host and
 * port, then send packets or raw strings. Connected, disconnected and error events report the
 * connection state. The connection can be rebuilt, and Dispose releases it.
 */
namespace Wellezo.Casino.Zoom
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using Wellezo.Casino;
    using Wellezo.Casino.Platform;
    using Wellezo.Casino.Platform.Zoom;
    using Wellezo.Casino.Platform.Zoom.Packets;
    using Wellezo.Casino.Platform.Network;
    using Wellezo.Casino.Unity.Dispatcher;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    public class ZoomSession : IDisposable
    {
        private ZoomConnection connection;

        /// <summary>
        /// Maps a command key to a handler; ResponseHandler is a delegate, so several handlers for
        /// one key can be combined in one entry.
        /// </summary>
        private Dictionary<string, ResponseHandler> responseHandlerTable;

        private string heartbeatId;

        /// <summary>
        /// Private lock object, so outside code can never take the same lock.
        /// </summary>
        private object lockObject;

        private List<string> packetKeysToIgnore;

        /// <summary>
        /// Static and mutable, so one value is shared by every session.
        /// </summary>
        public static string Channel = ZoomConnection.Channel;

        public ZoomSession()
        {
            this.lockObject = new object();
            this.responseHandlerTable = new Dictionary<string, ResponseHandler>();
            this.heartbeatId = HeartbeatCommand;
            this.packetKeysToIgnore = new List<string> { this.heartbeatId };
            this.RebuildZoomConnection();
        }

        /// <summary>
        /// The server answers a heartbeat with the same command; the answer needs no handler.
        /// </summary>
        public const string HeartbeatCommand = "hb";

        public event ConnectedHandler connected;

        public event DisconnectedHandler disconnected;

        public event ErrorHandler error;

        private event ResponseHandler globalPacketReceived;

        /// <summary>
        /// Public to read, but set only here or in a subclass.
        /// </summary>
        public bool isConnected { get; protected set; }

        private void AddZoomConnectionHandlers()
        {
            this.connection.Connected += this.OnConnected;
            this.connection.Disconnected += this.OnConnectionDisconnected;
            this.connection.IncomingPacketQueued += this.OnIncomingPacketQueued;
            this.connection.Error += this.OnError;
        }

        private void RemoveZoomConnectionHandlers()
        {
            this.connection.Connected -= this.OnConnected;
            this.connection.Disconnected -= this.OnConnectionDisconnected;
            this.connection.IncomingPacketQueued -= this.OnIncomingPacketQueued;
            this.connection.Error -= this.OnError;
        }

        /// <summary>
        /// Drops the current connection, without a disconnected event, and makes a new one for the next Connect.
        /// </summary>
        public void RebuildZoomConnection()
        {
            lock (this.lockObject)
            {
                if (this.connection != null)
                {
                    this.RemoveZoomConnectionHandlers();
                    this.connection.Dispose();
                }
                this.isConnected = false;
                this.connection = new ZoomConnection();
                this.AddZoomConnectionHandlers();
            }
        }

        public void SendMessage(ZoomRequestPacket message)
        {
            this.SendMessage(message.GetTextMessage());
        }

        public void SendMessage(string message)
        {
            Logger.Log(Channel, "sending ", message);
            this.connection.SendMessage(message);
        }

        /// <summary>
        /// The array overloads register or remove one handler under several command keys at once.
        /// </summary>
        public void AddResponseHandler(string[] commandKeys, ResponseHandler handler)
        {
            foreach (string commandKey in commandKeys)
            {
                this.AddResponseHandler(commandKey, handler);
            }
        }

        public void AddResponseHandler(string commandKey, ResponseHandler handler)
        {
            lock (this.lockObject)
            {
                ResponseHandler existing;
                this.responseHandlerTable.TryGetValue(commandKey, out existing);
                this.responseHandlerTable[commandKey] = existing + handler;
            }
        }

        public void AddGlobalResponseHandler(ResponseHandler handler)
        {
            lock (this.lockObject)
            {
                this.globalPacketReceived += handler;
            }
        }

        public void RemoveResponseHandler(string[] commandKeys, ResponseHandler handler)
        {
            foreach (string commandKey in commandKeys)
            {
                this.RemoveResponseHandler(commandKey, handler);
            }
        }

        public void RemoveResponseHandler(string commandKey, ResponseHandler handler)
        {
            lock (this.lockObject)
            {
                ResponseHandler existing;
                if (this.responseHandlerTable.TryGetValue(commandKey, out existing))
                {
                    existing -= handler;
                    if (existing == null)
                    {
                        this.responseHandlerTable.Remove(commandKey);
                    }
                    else
                    {
                        this.responseHandlerTable[commandKey] = existing;
                    }
                }
            }
        }

        public void RemoveGlobalResponseHandler(ResponseHandler handler)
        {
            lock (this.lockObject)
            {
                this.globalPacketReceived -= handler;
            }
        }

        /// <summary>
        /// The server has stopped answering: the connection is dropped and reported as disconnected.
        /// </summary>
        public void TimeoutAlert()
        {
            Logger.Log(Channel, "the Zoom server stopped answering");
            this.RebuildZoomConnection();
            this.OnDisconnected();
        }

        public void Connect(string hostname, int port)
        {
            this.connection.Connect(hostname, port);
        }

        protected virtual void OnConnected()
        {
            this.isConnected = true;
            ConnectedHandler handler = this.connected;
            if (handler != null)
            {
                handler();
            }
        }

        protected virtual void OnDisconnected()
        {
            this.isConnected = false;
            DisconnectedHandler handler = this.disconnected;
            if (handler != null)
            {
                handler();
            }
        }

        private void OnConnectionDisconnected(DisconnectReason reason, Exception e)
        {
            Logger.Log(Channel, "disconnected: ", reason);
            this.OnDisconnected();
        }

        /// <summary>
        /// Raised on the connection's reading thread: the packets are routed on the main thread.
        /// </summary>
        private void OnIncomingPacketQueued()
        {
            ScheduledDispatcher.Instance.Dispatch(this, 0, this.RouteQueuedPackets, Channel);
        }

        private void RouteQueuedPackets()
        {
            ZoomConnection current = this.connection;
            IZoomPacket packet;
            while (current != null && current.TryGetNextPacket(out packet))
            {
                try
                {
                    this.RoutePacket(packet);
                }
                catch (Exception e)
                {
                    Logger.LogError(Channel, "the handler of ", packet.commandKey, " failed: ", e);
                }
            }
        }

        /// <summary>
        /// The handlers registered for the packet's command key get it, then the global handlers; an
        /// ignored key goes to neither.
        /// </summary>
        private void RoutePacket(IZoomPacket packet)
        {
            string commandKey = packet.commandKey ?? string.Empty;
            ResponseHandler handler;
            ResponseHandler global;
            lock (this.lockObject)
            {
                if (this.packetKeysToIgnore.Contains(commandKey))
                {
                    return;
                }
                this.responseHandlerTable.TryGetValue(commandKey, out handler);
                global = this.globalPacketReceived;
            }
            if (handler != null)
            {
                handler(commandKey, packet);
            }
            if (global != null)
            {
                global(commandKey, packet);
            }
        }

        private void OnError(Exception exception)
        {
            ErrorHandler handler = this.error;
            if (handler != null)
            {
                handler(exception);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            lock (this.lockObject)
            {
                if (disposing && this.connection != null)
                {
                    this.RemoveZoomConnectionHandlers();
                    this.connection.Dispose();
                    this.connection = null;
                }
                this.isConnected = false;
            }
        }

        public delegate void ConnectedHandler();

        public delegate void DisconnectedHandler();

        public delegate void ErrorHandler(Exception e);

        /// <summary>
        /// Handlers get the command key as well as the packet, so one handler can serve several
        /// keys.
        /// </summary>
        public delegate void ResponseHandler(string commandKey, IZoomPacket packet);
    }
}
