/*
 * Wraps a network client on the "Smartfox" channel: it sends request packets as text and turns
 * queued incoming messages into packets. The constructor subscribes to the client's events and
 * re-raises connect, disconnect, write, error and message-queued notifications through this
 * class's own events. Messages are not parsed when they are queued. A consumer reacting to
 * IncomingPacketQueued calls TryGetNextPacket, which pulls messages off the client and hands them
 * to a SmartFoxPacketProcessor. Dispose disposes the client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Wellezo.Casino.Platform.Network;
using NetworkClient = Wellezo.Casino.Platform.Network.Client;
using System.Runtime.CompilerServices;
using Wellezo.Casino.Platform.SmartFox.Handler;

namespace Wellezo.Casino.Platform.SmartFox
{
    public class SmartFoxConnection : IDisposable
    {
        public const string Channel = "Smartfox";

        private NetworkClient client;
        private SmartFoxPacketProcessor processor;

        public delegate void IncomingPacketQueuedHandler();
        public delegate void ConnectedHandler();
        public delegate void DisconnectedHandler(DisconnectReason reason, Exception e);
        public delegate void WroteHandler(string message);
        public delegate void ErrorHandler(Exception e);

        /// <summary>
        /// Backing delegates for the public events below; they are private, so only this class can
        /// raise them.
        /// </summary>
        private IncomingPacketQueuedHandler IncomingPacketQueuedEvent;
        private ConnectedHandler ConnectedEvent;
        private DisconnectedHandler DisconnectedEvent;
        private WroteHandler WroteEvent;
        private ErrorHandler ErrorEvent;

        #region Event Handlers

        public event IncomingPacketQueuedHandler IncomingPacketQueued
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // on these events can't lose a handler while combining delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {                
                IncomingPacketQueuedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                IncomingPacketQueuedEvent -= value;
            }
        }

        public event ConnectedHandler Connected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {                
                ConnectedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ConnectedEvent -= value;
            }
        }

        public event DisconnectedHandler Disconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {                
                DisconnectedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                DisconnectedEvent -= value;
            }
        }

        public event WroteHandler Wrote
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {                
                WroteEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                WroteEvent -= value;
            }
        }

        public event ErrorHandler Error
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {                
                ErrorEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ErrorEvent -= value;
            }
        }

        #endregion    
    
        public SmartFoxConnection()
        {
            this.client = new NetworkClient(Channel);
            this.processor = new SmartFoxPacketProcessor();
            // Client connect errors and parse failures in TryGetNextPacket both reach subscribers
            // through the same Error event.
            this.client.ConnectError += this.OnClientError;
            this.client.Connected += this.OnClientConnected;
            this.client.Disconnected += this.OnClientDisconnected;
            this.client.Wrote += this.OnClientWrote;
            // The queued notification is forwarded without reading the message; parsing waits
            // until TryGetNextPacket is called.
            this.client.IncomingMessageQueued += this.OnIncomingMessageQueued;
        }

        public void Connect(string host, int port)
        {
            this.client.Connect(host, port);
        }

        public void SendMessage(string message)
        {
            this.client.WriteMessage(message);
        }

        public void SendMessage(params ISmartFoxRequestPacket[] packets)
        {
            // The cast selects the IEnumerable overload; without it, the array would bind back to
            // this params overload and recurse.
            this.SendMessage((IEnumerable<ISmartFoxRequestPacket>)packets);
        }

        public void SendMessage(IEnumerable<ISmartFoxRequestPacket> packets)
        {
            // Writes each packet as its own message, in order; if one throws, the packets before
            // it have already been written.
            foreach (ISmartFoxRequestPacket p in packets)
            {
                this.SendMessage(p);
            }
        }
        
        /// <summary>
        /// Both collection overloads route through this virtual method, so a subclass overriding it
        /// sees every packet sent.
        /// </summary>
        public virtual void SendMessage(ISmartFoxRequestPacket packet)
        {
            this.SendMessage(packet.GetTextMessage());
        }

        /// <summary>
        /// Takes the next incoming message off the queue and parses it into its packet.
        /// A message that fails to parse is reported through the Error event and skipped.
        /// </summary>
        public bool TryGetNextPacket(out ISmartFoxPacket packet)
        {
            string message;
            while (this.client.TryReadMessage(out message))
            {
                try
                {
                    packet = this.processor.Process(message);
                }
                catch (Exception e)
                {
                    this.OnClientError(e);
                    // Continues instead of returning, so one bad message doesn't block the
                    // messages queued behind it.
                    continue;
                }
                // The processor returns null for empty messages or unknown leading characters;
                // these are dropped without reaching the Error event.
                if (packet != null)
                {
                    return true;
                }
            }
            // Reached only when the client has no message left to read; the out parameter must be
            // assigned on this path too.
            packet = null;
            return false;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        { 
            // Dispose of data here.
            this.client.Dispose();
        }

        #region UI Event Handlers
        private void OnClientConnected()
        {
            // Copying the delegate into a local before the null check stops a concurrent
            // unsubscribe from nulling it between the check and the call.
            ConnectedHandler handler = ConnectedEvent;

            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// The client's message text is dropped; subscribers receive only the reason and the
        /// exception.
        /// </summary>
        private void OnClientDisconnected(DisconnectReason reason, string message, Exception e)
        {
            DisconnectedHandler handler = DisconnectedEvent;

            if (handler != null)
            {
                handler(reason, e);
            }
        }

        private void OnIncomingMessageQueued()
        {
            IncomingPacketQueuedHandler handler = IncomingPacketQueuedEvent;

            if (handler != null)
            {
                handler();
            }
        }

        private void OnClientWrote(string message)
        {
            WroteHandler handler = WroteEvent;

            if (handler != null)
            {
                handler(message);
            }
        }

        private void OnClientError(Exception exception)
        {
            ErrorHandler handler = ErrorEvent;

            if (handler != null)
            {
                handler(exception);
            }
        }
        #endregion
    }
}
