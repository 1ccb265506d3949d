/*
 * TCP client for a text protocol in which each message is UTF-8 text ended by a zero byte. Connect
 * resolves the host, connects asynchronously with a timeout and then keeps one read in flight;
 * WriteMessage queues text that is sent one message at a time once a stream exists, so writes made
 * while connecting wait. Incoming bytes are split into messages and queued, IncomingMessageQueued
 * signals that, and callers drain the queue with TryReadMessage. connectionLock guards the socket,
 * stream, flags and write queue, and every failure path ends in OnDisconnected, which frees the
 * socket and raises Disconnected for an active attempt or connection.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Wellezo.Casino.Platform.Network
{
	/// <summary>
	/// Carries one connection attempt's host, port, timeout, resolved addresses and socket through
	/// the DNS and connect callbacks as their async state.
	/// </summary>
	class HostInfo
	{
		public string hostName;
		public int port;
		public int timeoutMilliSecs;
		public TcpClient tcpClient;
		public IPAddress[] addresses;
		
		public HostInfo(string hostName, int port, int timeoutAsMilliSecs = Client.DefaultConnectTimeoutMS)
		{
			this.hostName = hostName;
			this.port = port;
			this.timeoutMilliSecs = timeoutAsMilliSecs;
		}
	}
	
	class Client : System.IDisposable
	{
		public delegate void ConnectErrorHandler(Exception e);
		public delegate void ConnectedHandler();
		public delegate void DisconnectHandler(DisconnectReason reason, string message, Exception e);
		public delegate void IncomingMessageQueuedHandler();
		public delegate void WroteHandler(string message);
		
		private const int InitialByteBufferCapacity = 1024;
		private const int InitialStringBuilderCapacity = 1024;
		public const int DefaultConnectTimeoutMS = 5000;
		
		private TcpClient currentClient;
		private NetworkStream stream;
		private object connectionLock;
		
		private Queue<string> queuedWrites;
		private Queue<string> queuedReads;
		
		private MemoryStream readBuffer;
		private StringBuilder messageBuffer;
		
		/// <summary>
		/// Volatile because callbacks on pool threads read it without taking connectionLock.
		/// </summary>
		protected volatile bool isDisposed;
		
		/// <summary>
		/// True from Connect until the connection succeeds or is torn down; Connect and late
		/// connect callbacks check it.
		/// </summary>
		private bool isTryingToConnect;
		/// <summary>
		/// True while a BeginWrite is in flight, so only one write runs at a time.
		/// </summary>
		private bool isWriting;
		
		protected string logChannel;
		
		public event ConnectErrorHandler ConnectError;
		public event ConnectedHandler Connected;
		public event DisconnectHandler Disconnected;
		public event WroteHandler Wrote;
		public event IncomingMessageQueuedHandler IncomingMessageQueued;
		
		public Client(string logChannel)
		{
			this.logChannel = logChannel;
			this.connectionLock = new object();
			this.queuedWrites = new Queue<string>();
			this.queuedReads = new Queue<string>();
			this.readBuffer = new MemoryStream(InitialByteBufferCapacity);
			this.messageBuffer = new StringBuilder(InitialStringBuilderCapacity);
		}
		
		private void RaiseConnectError(Exception e)
		{
			ConnectErrorHandler handler = ConnectError;
			if (handler != null)
			{
				handler(e);
			}
		}
		
		private void RaiseConnected()
		{
			ConnectedHandler handler = Connected;
			if (handler != null)
			{
				handler();
			}
		}
		
		private void RaiseDisconnected( DisconnectReason reason, string message, Exception e)
		{
			DisconnectHandler handler = Disconnected;
			if (handler != null)
			{
				handler(reason, message, e);
			}
		}
		
		private void RaiseWrote(string message)
		{
			WroteHandler handler = Wrote;
			if (handler != null)
			{
				handler(message);
			}
		}
		
		private void RaiseIncomingMessageQueued()
		{
			IncomingMessageQueuedHandler handler = IncomingMessageQueued;
			if (handler != null)
			{
				handler();
			}
		}
		
		public void Dispose() 
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		private void Dispose(bool disposing) 
		{
			if (this.isDisposed)
			{
				return;
			}
			// Disconnects before setting isDisposed, since OnDisconnected raises Disconnected only
			// while not disposed; the other order would drop the Client_Disposed event.
			this.OnDisconnected(DisconnectReason.Client_Disposed, "Client disposed", null);
			this.isDisposed = true;
		}
		
		private void CleanUpClientStream()
		{
			lock (this.connectionLock)
			{
				if (this.stream != null)
				{
					this.stream.Close();
					this.stream = null;
				}
				if (this.currentClient != null)
				{
					this.currentClient.Close();
					this.currentClient = null;
				}
				// Resetting the flags and dropping queued writes and partial reads lets a later
				// Connect start with empty buffers.
				this.isTryingToConnect = false;
				this.isWriting = false;
				this.queuedWrites.Clear();
				this.ResetBuffer(this.readBuffer);
				this.messageBuffer.Length = 0;
			}
		}
				
		public void Connect(string host, int port, int timeoutAsMS = DefaultConnectTimeoutMS)
		{
			lock (this.connectionLock)
			{
				// A second Connect while connecting or connected does nothing.
				if (this.isDisposed || this.isTryingToConnect || this.currentClient != null)
				{
					return;
				}
				this.isTryingToConnect = true;
			}
			// DNS runs outside the lock; the flag set above already blocks a concurrent attempt.
			this.StartGetHostAddresses(new HostInfo(host, port, timeoutAsMS));
		}
		
		private void StartGetHostAddresses(HostInfo data)
		{
			try
			{
				Dns.BeginGetHostAddresses(data.hostName, this.EndGetHostAddresses, data);
			}
			catch (Exception e)
			{
				// Reached when the call throws at once, such as for a null host name;
				// OnDisconnected then resets isTryingToConnect so Connect can be tried again.
				this.RaiseConnectError(e);
				this.OnDisconnected(DisconnectReason.Client_FailedToConnect, "Could not resolve " + data.hostName, e);
			}
		}
		
		private void EndGetHostAddresses(IAsyncResult result)
		{
			HostInfo data = (HostInfo)result.AsyncState;
			try
			{
				data.addresses = Dns.EndGetHostAddresses(result);
			}
			catch (Exception e)
			{
				this.RaiseConnectError(e);
				this.OnDisconnected(DisconnectReason.Client_FailedToConnect, "Could not resolve " + data.hostName, e);
				return;
			}
			this.StartConnection(data);
		}
		
		private void StartConnection(HostInfo data)
		{
			try
			{
				// An empty address list throws here and is reported as a failed connection.
				data.tcpClient = new TcpClient(data.addresses[0].AddressFamily);
				IAsyncResult result = data.tcpClient.BeginConnect(data.addresses, data.port, this.EndConnection, data);
				// Blocks this callback thread up to the timeout; with the default 5000 ms, a
				// connect still pending after 5 s is closed.
				if (!result.AsyncWaitHandle.WaitOne(data.timeoutMilliSecs))
				{
					bool timedOut;
					lock (this.connectionLock)
					{
						// Counts as a timeout only if no other path has finished or ended the
						// attempt meanwhile.
						timedOut = this.isTryingToConnect && this.currentClient == null;
					}
					if (timedOut)
					{
						// Closing the socket ends the pending connect; EndConnection then finds
						// isTryingToConnect cleared and returns.
						data.tcpClient.Close();
						this.RaiseConnectError(new TimeoutException("Connecting to " + data.hostName + " timed out"));
						this.OnDisconnected(DisconnectReason.Client_FailedToConnect, "Connection timed out", null);
					}
				}
			}
			catch (Exception e)
			{
				this.RaiseConnectError(e);
				this.OnDisconnected(DisconnectReason.Client_FailedToConnect, "Could not connect to " + data.hostName, e);
			}
		}
		
		private void EndConnection(IAsyncResult result)
		{
			HostInfo data = (HostInfo)result.AsyncState;
			Exception failure = null;
			lock (this.connectionLock)
			{
				// Ignores a completion that arrives after a timeout, a failure or Dispose.
				if (!this.isTryingToConnect || this.isDisposed)
				{
					return;
				}
				try
				{
					data.tcpClient.EndConnect(result);
					this.currentClient = data.tcpClient;
					this.stream = this.currentClient.GetStream();
					this.isTryingToConnect = false;
				}
				catch (Exception e)
				{
					failure = e;
				}
			}
			// Events are raised outside the lock so handlers can call back into the client.
			if (failure != null)
			{
				this.RaiseConnectError(failure);
				this.OnDisconnected(DisconnectReason.Client_FailedToConnect, "Could not connect to " + data.hostName, failure);
				return;
			}
			this.RaiseConnected();
			this.StartReading();
			// Sends any messages queued while connecting.
			lock (this.connectionLock)
			{
				this.StartWriting();
			}
		}
		
		private void OnDisconnected(DisconnectReason reason, string message, Exception e)
		{
			bool wasActive;
			lock (this.connectionLock)
			{
				// Read before the teardown, so only the first call for an active attempt or
				// connection raises Disconnected; later calls find nothing active.
				wasActive = !this.isDisposed && (this.currentClient != null || this.isTryingToConnect);
				this.CleanUpClientStream();
			}
			if (wasActive)
			{
				this.RaiseDisconnected(reason, message, e);
			}
		}
		
		public void WriteMessage(string message)
		{
			lock (this.connectionLock)
			{
				this.queuedWrites.Enqueue(message);
				this.StartWriting();
			}
		}
		
		private void StartWriting()
		{
			// Called with connectionLock held: one write runs at a time, in queue order.
			if (this.isWriting || this.stream == null || this.queuedWrites.Count == 0)
			{
				return;
			}
			string message = this.queuedWrites.Dequeue();
			byte[] text = Encoding.UTF8.GetBytes(message);
			// One byte longer than the text; the last byte stays 0 and ends the message, so "hi"
			// goes out as 68 69 00.
			byte[] bytes = new byte[text.Length + 1];
			Buffer.BlockCopy(text, 0, bytes, 0, text.Length);
			this.isWriting = true;
			try
			{
				this.stream.BeginWrite(bytes, 0, bytes.Length, this.EndWriting, message);
			}
			catch (Exception e)
			{
				this.isWriting = false;
				// Handled on a pool thread, so the disconnect and its event run outside the lock
				// held here.
				ThreadPool.QueueUserWorkItem(delegate { this.HandleException(e); });
			}
		}
		
		private void EndWriting(IAsyncResult result)
		{
			try
			{
				// A null stream means the connection was already torn down and its disconnect
				// already handled.
				NetworkStream current = this.stream;
				if (current == null)
				{
					return;
				}
				current.EndWrite(result);
			}
			catch (Exception e)
			{
				this.HandleException(e);
				return;
			}
			this.RaiseWrote((string)result.AsyncState);
			lock (this.connectionLock)
			{
				this.isWriting = false;
				this.StartWriting();
			}
		}
		
		private void StartReading()
		{
			try
			{
				NetworkStream current = this.stream;
				if (current == null)
				{
					return;
				}
				// Each read gets its own buffer, passed to EndReading as the async state.
				byte[] bytes = new byte[InitialByteBufferCapacity];
				current.BeginRead(bytes, 0, bytes.Length, this.EndReading, bytes);
			}
			catch (Exception e)
			{
				this.HandleException(e);
			}
		}
		
		private void EndReading(IAsyncResult result)
		{
			int count;
			try
			{
				NetworkStream current = this.stream;
				if (current == null)
				{
					return;
				}
				count = current.EndRead(result);
			}
			catch (Exception e)
			{
				this.HandleException(e);
				return;
			}
			// A read of 0 bytes means the remote side closed the connection.
			if (count <= 0)
			{
				this.OnDisconnected(DisconnectReason.Client_SocketError, "Connection closed by the server", null);
				return;
			}
			this.readBuffer.Write((byte[])result.AsyncState, 0, count);
			this.ProcessMessageBuffer();
			// The next read starts only after this one is processed, so readBuffer is used by one
			// callback at a time.
			this.StartReading();
		}
		
		private void ProcessMessageBuffer()
		{
			// Messages are UTF-8 text ended by a 0 byte; a message split across reads waits for its end.
			byte[] bytes = this.readBuffer.GetBuffer();
			// GetBuffer can return an array longer than the data, so the scan stops at Length.
			int length = (int)this.readBuffer.Length;
			int start = 0;
			bool queued = false;
			for (int i = 0; i < length; i++)
			{
				if (bytes[i] == 0)
				{
					// Only complete messages are decoded, so a multi-byte character split between
					// two reads is still decoded whole.
					this.messageBuffer.Append(Encoding.UTF8.GetString(bytes, start, i - start));
					lock (this.queuedReads)
					{
						this.queuedReads.Enqueue(this.messageBuffer.ToString());
					}
					this.messageBuffer.Length = 0;
					start = i + 1;
					queued = true;
				}
			}
			// Leftover bytes of an unfinished message are copied out before the reset, since the
			// rewrite reuses the same array; "ab\0c" queues "ab" and keeps "c".
			byte[] rest = new byte[length - start];
			Buffer.BlockCopy(bytes, start, rest, 0, rest.Length);
			this.ResetBuffer(this.readBuffer);
			this.readBuffer.Write(rest, 0, rest.Length);
			// Raised once per batch, however many messages it queued.
			if (queued)
			{
				this.RaiseIncomingMessageQueued();
			}
		}
		
		private void ResetBuffer(MemoryStream buffer)
		{
			buffer.SetLength(0);
			buffer.Position = 0;
		}
		
		public bool TryReadMessage(out string message)
		{
			// Locked on its own because the read callback enqueues while callers dequeue on other
			// threads.
			lock (this.queuedReads)
			{
				if (this.queuedReads.Count > 0)
				{
					message = this.queuedReads.Dequeue();
					return true;
				}
			}
			message = null;
			return false;
		}
		
		private void HandleException(Exception e)
		{
			// Errors arriving after Dispose are ignored.
			if (this.isDisposed)
			{
				return;
			}
			// Socket and stream errors report Client_SocketError; any other exception reports
			// Client_EncounteredError.
			if (e is IOException || e is SocketException || e is ObjectDisposedException)
			{
				this.OnDisconnected(DisconnectReason.Client_SocketError, e.Message, e);
			}
			else
			{
				this.OnDisconnected(DisconnectReason.Client_EncounteredError, e.Message, e);
			}
		}
	}
}
