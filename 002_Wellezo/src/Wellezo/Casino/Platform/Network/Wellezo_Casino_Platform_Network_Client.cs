using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.Network
{
	class HostInfo
	{
		public string hostName;
		public int port;
		public int timeoutMilliSecs;
		public TcpClient tcpClient;
		
		public HostInfo(string hostName, int port, int timeoutAsMilliSecs = Client.DefaultConnectTimeoutMS)
		{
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
		
		protected volatile bool isDisposed;
		
		private bool isTryingToConnect;
		private bool isWriting;
		
		protected string logChannel;
		
		public event ConnectErrorHandler ConnectError;
		public event ConnectedHandler Connected;
		public event DisconnectHandler Disconnected;
		public event WroteHandler Wrote;
		public event IncomingMessageQueuedHandler IncomingMessageQueued;
		
		public Client(string logChannel)
		{
		}
		
		private void RaiseConnectError(Exception e)
		{
		}
		
		private void RaiseConnected()
		{
		}
		
		private void RaiseDisconnected( DisconnectReason reason, string message, Exception e)
		{
		}
		
		private void RaiseWrote(string message)
		{
		}
		
		private void RaiseIncomingMessageQueued()
		{
		}
		
		public void Dispose() 
		{
		}
		
		private void Dispose(bool disposing) 
		{
		}
		
		private void CleanUpClientStream()
		{
		}
				
		public void Connect(string host, int port, int timeoutAsMS = DefaultConnectTimeoutMS)
		{
		}
		
		private void StartGetHostAddresses(HostInfo data)
		{
		}
		
		private void EndGetHostAddresses(IAsyncResult result)
		{
		}
		
		private void StartConnection(HostInfo data)
		{
		}
		
		private void EndConnection(IAsyncResult result)
		{
		}
		
		private void OnDisconnected(DisconnectReason reason, string message, Exception e)
		{
		}
		
		public void WriteMessage(string message)
		{
		}
		
		private void StartWriting()
		{
		}
		
		private void EndWriting(IAsyncResult result)
		{
		}
		
		private void StartReading()
		{
		}
		
		private void EndReading(IAsyncResult result)
		{
		}
		
		private void ProcessMessageBuffer()
		{
		}
		
		private void ResetBuffer(MemoryStream buffer)
		{
		}
		
		private void HandleException(Exception e)
		{
		}
	}
}
