using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// TCP Socket server with very simple message delivering capabilities, used by the Hierarchy Manager class.
/// </summary>
/// <see cref="HierarchyManager"/>
/// <see cref="HierarchySocketCommunicationServer"/>
public class TCPSocketServer
{
    /// The listener.
    private System.Net.Sockets.Socket listener;

    /// port the socket server will start on.
    private int port;

    /// the maximum number of connections we will accept
    private int maxConnections;

    /// true while the socket server is running
    private bool isAlive;

    /// The client Socket connection.
    private List<TcpClientData> clients;

    /// To be fire as soon as the client receives a message via the socket connection.
    public delegate void MessageHandler(string message);

    /// To be fire as soon as the socket closes, which can happen if the client left or if the server has reject the connection.
    public delegate void ConnectionClosedHandler(TcpClientData closedClient);

    /// To be fire as soon as the socket is open and accepting messages.
    public delegate void ConnectionCompletedHandler(TcpClientData client);

    /// <summary>
    /// Initializes a new instance of the <see cref="TCPSocketServer"/> class.
    /// </summary>
    /// <param name="port">The port the server will start listening to.</param>
    public TCPSocketServer(int port, int maxConnections)
    {
    }

    /// <summary>
    /// Gets or sets the message listener. Update this class whenever a message listener is set.
    /// </summary>
    /// <value>The message listener.</value>
    public event MessageHandler messageListener;

    /// <summary>
    /// Gets or sets  the connection completed listener. Update this class whenever a new connection is set.
    /// </summary>
    /// <value>The connection completed listener.</value>
    public event ConnectionCompletedHandler connectionCompleted;

    /// <summary>
    /// Gets or sets the connection closed listener. Update this class whenever a close connection is set.
    /// </summary>
    /// <value>The connection closed listener.</value>
    public event ConnectionClosedHandler connectionClosed;
    
    /// <summary>
    /// Start the Socket listener
    /// </summary>
    public void Start()
    {
    }

    /// <summary>
    /// Stop the socket listener
    /// </summary>
    public void Stop()
    {
    }

    /// <summary>
    /// Deliver a message to all of the connections.
    /// </summary>
    /// <param name="data">the message to send</param>
    public void Broadcast(string data)
    {
    }

    /// <summary>
    /// Send to a specific user.
    /// </summary>
    /// <param name="client">the client that you want to send the message</param>
    /// <param name="data">the message to send</param>
    public void Send(TcpClientData client, string data)
    {
    }

    /// <summary>
    /// Callback handler of the AcceptCallback method.
    /// </summary>
    /// <param name="listener">the source socket listener.</param>
    private void ListenForNewConnections(System.Net.Sockets.Socket listener)
    {
    }

    /// <summary>
    /// Deliver the incoming socket connection callback.
    /// </summary>
    /// <param name="ar">the async result.</param>
    private void AcceptCallback(IAsyncResult ar)
    {
    }

    /// <summary>
    /// Get the message sent by the client.
    /// </summary>
    /// <param name="ar">the async result.</param>
    private void ReadCallback(IAsyncResult ar)
    {
    }

    /// <summary>
    /// Sends the given data to the client using the specificed socket.
    /// </summary>
    /// <param name="handler">The handler.</param>
    /// <param name="data">The data.</param>
    private void Send(System.Net.Sockets.Socket handler, string data)
    {
    }

    /// <summary>
    /// Delivers the callback when the message has been sent.
    /// </summary>
    /// <param name="ar">The ar.</param>
    private void SendCallback(IAsyncResult ar)
    {
    }

    /// <summary>
    /// TCP client data.
    /// </summary>
    public class TcpClientData
    {
        /// max message size
        public const int BufferSize = 1024;

        /// The work socket.
        public System.Net.Sockets.Socket workSocket;

        /// The client buffer.
        public byte[] buffer;

        /// Builder used to store the result
        public StringBuilder sb;
    }
}
