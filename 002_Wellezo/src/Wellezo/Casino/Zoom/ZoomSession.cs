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
    using Wellezo.Casino.Platform.Http;
    using Wellezo.Casino.Platform.Zoom;
    using Wellezo.Casino.Platform.Zoom.Packets;
    using Wellezo.Casino.Utility;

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
        public static string Channel;

        public ZoomSession()
        {
        }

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
        }

        private void RemoveZoomConnectionHandlers()
        {
        }

        public void RebuildZoomConnection()
        {
        }

        public void SendMessage(ZoomRequestPacket message)
        {
        }

        public void SendMessage(string message)
        {
        }

        /// <summary>
        /// The array overloads register or remove one handler under several command keys at once.
        /// </summary>
        public void AddResponseHandler(string[] commandKeys, ResponseHandler handler)
        {
        }

        public void AddResponseHandler(string commandKey, ResponseHandler handler)
        {
        }

        public void AddGlobalResponseHandler(ResponseHandler handler)
        {
        }

        public void RemoveResponseHandler(string[] commandKeys, ResponseHandler handler)
        {
        }

        public void RemoveResponseHandler(string commandKey, ResponseHandler handler)
        {
        }

        public void RemoveGlobalResponseHandler(ResponseHandler handler)
        {
        }

        public void TimeoutAlert()
        {
        }

        public void Connect(string hostname, int port)
        {
        }

        protected virtual void OnConnected()
        {
        }

        protected virtual void OnDisconnected()
        {
        }

        private void OnIncomingPacketQueued()
        {
        }

        private void RoutePacket(IZoomPacket packet)
        {
        }

        private void OnError(Exception exception)
        {
        }

        public void Dispose()
        {
        }

        private void Dispose(bool disposing)
        {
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
