using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// TCP Socket server with very simple message delivering capabilities, used by the Hierarchy Manager class.
/// Messages go both ways as UTF-8 lines, each ended by a new line.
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
        this.port = port;
        this.maxConnections = maxConnections;
        this.clients = new List<TcpClientData>();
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
        listener = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        listener.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, port));
        listener.Listen(maxConnections);
        isAlive = true;
        ListenForNewConnections(listener);
    }

    /// <summary>
    /// Stop the socket listener
    /// </summary>
    public void Stop()
    {
        isAlive = false;
        lock (clients)
        {
            foreach (TcpClientData client in clients)
            {
                client.workSocket.Close();
            }
            clients.Clear();
        }
        if (listener != null)
        {
            listener.Close();
            listener = null;
        }
    }

    /// <summary>
    /// Deliver a message to all of the connections.
    /// </summary>
    /// <param name="data">the message to send</param>
    public void Broadcast(string data)
    {
        lock (clients)
        {
            foreach (TcpClientData client in clients)
            {
                Send(client, data);
            }
        }
    }

    /// <summary>
    /// Send to a specific user.
    /// </summary>
    /// <param name="client">the client that you want to send the message</param>
    /// <param name="data">the message to send</param>
    public void Send(TcpClientData client, string data)
    {
        Send(client.workSocket, data);
    }

    /// <summary>
    /// Callback handler of the AcceptCallback method.
    /// </summary>
    /// <param name="listener">the source socket listener.</param>
    private void ListenForNewConnections(System.Net.Sockets.Socket listener)
    {
        listener.BeginAccept(AcceptCallback, listener);
    }

    /// <summary>
    /// Deliver the incoming socket connection callback. A connection past the maximum is closed at once.
    /// </summary>
    /// <param name="ar">the async result.</param>
    private void AcceptCallback(IAsyncResult ar)
    {
        System.Net.Sockets.Socket source = (System.Net.Sockets.Socket)ar.AsyncState;
        TcpClientData client = new TcpClientData();
        try
        {
            client.workSocket = source.EndAccept(ar);
        }
        catch (ObjectDisposedException)
        {
            return;
        }
        catch (SocketException)
        {
            return;
        }
        client.buffer = new byte[TcpClientData.BufferSize];
        client.sb = new StringBuilder();
        bool accepted;
        lock (clients)
        {
            accepted = clients.Count < maxConnections;
            if (accepted)
            {
                clients.Add(client);
            }
        }
        if (accepted)
        {
            if (connectionCompleted != null)
            {
                connectionCompleted(client);
            }
            client.workSocket.BeginReceive(client.buffer, 0, TcpClientData.BufferSize, SocketFlags.None, ReadCallback, client);
        }
        else
        {
            client.workSocket.Close();
            if (connectionClosed != null)
            {
                connectionClosed(client);
            }
        }
        if (isAlive)
        {
            ListenForNewConnections(source);
        }
    }

    /// <summary>
    /// Get the message sent by the client: each complete line is delivered; an ended connection is closed.
    /// </summary>
    /// <param name="ar">the async result.</param>
    private void ReadCallback(IAsyncResult ar)
    {
        TcpClientData client = (TcpClientData)ar.AsyncState;
        int bytesRead;
        try
        {
            bytesRead = client.workSocket.EndReceive(ar);
        }
        catch (Exception)
        {
            bytesRead = 0;
        }
        if (bytesRead <= 0)
        {
            lock (clients)
            {
                clients.Remove(client);
            }
            client.workSocket.Close();
            if (connectionClosed != null)
            {
                connectionClosed(client);
            }
            return;
        }
        client.sb.Append(Encoding.UTF8.GetString(client.buffer, 0, bytesRead));
        string received = client.sb.ToString();
        int end;
        while ((end = received.IndexOf('\n')) >= 0)
        {
            string message = received.Substring(0, end).TrimEnd('\r');
            received = received.Substring(end + 1);
            if (messageListener != null)
            {
                messageListener(message);
            }
        }
        client.sb.Length = 0;
        client.sb.Append(received);
        client.workSocket.BeginReceive(client.buffer, 0, TcpClientData.BufferSize, SocketFlags.None, ReadCallback, client);
    }

    /// <summary>
    /// Sends the given data to the client using the specificed socket.
    /// </summary>
    /// <param name="handler">The handler.</param>
    /// <param name="data">The data.</param>
    private void Send(System.Net.Sockets.Socket handler, string data)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(data + "\n");
        handler.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, SendCallback, handler);
    }

    /// <summary>
    /// Delivers the callback when the message has been sent.
    /// </summary>
    /// <param name="ar">The ar.</param>
    private void SendCallback(IAsyncResult ar)
    {
        try
        {
            ((System.Net.Sockets.Socket)ar.AsyncState).EndSend(ar);
        }
        catch (Exception)
        {
        }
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
