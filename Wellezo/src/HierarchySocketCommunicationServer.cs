using UnityEngine;

/// <summary>
/// Class that is a client for the socket, that communicates with HierarchyManager class when a message is received.
/// </summary>
/// <seealso cref="HierarchyManager"/>
public class HierarchySocketCommunicationServer : IHierarchySocketCommunication
{
    /// <summary>
    /// The PlayerPrefs key of the setting that holds the port the automation tool connects to.
    /// </summary>
    public const string PortKey = "AutomationServerPort";

    //store the handler to allow interaction with the class
    private HierarchyManager manager;
    //store the socket object to send back the messages
    private TCPSocketServer server;
    //port to be used to connect with the automation tool
    private int port;
    //how many allowed connections are we allowing (this is important if you are considering the use of auto registration)
    private int maxConnections;

    /// <summary>
    /// Initializes a new instance of the <see cref="HierarchySocketCommunicationServer"/> class.
    /// </summary>
    /// <param name="manager">The manager that handles the received messages.</param>
    public HierarchySocketCommunicationServer(HierarchyManager manager)
    {
        this.manager = manager;
        this.port = PlayerPrefs.GetInt(PortKey, 0);
        this.maxConnections = 1;
        this.server = new TCPSocketServer(this.port, this.maxConnections);
        this.server.messageListener += SocketRead;
        this.server.connectionClosed += SocketClosed;
        this.server.Start();
        Log("listening on port " + this.port);
    }

    /// <summary>
    /// This function will be fired when the automation tool sends a message.
    /// </summary>
    /// <param name="message">Message from the automation tool.</param>
    private void SocketRead(string message)
    {
        Log("received " + message);
        manager.ParseDriverCommand(message);
    }

    /// <summary>
    /// In case a socket close event is fired, the client should also close the socket connection.
    /// </summary>
    /// <param name="clientData">Client data.</param>
    private void SocketClosed(TCPSocketServer.TcpClientData clientData)
    {
        clientData.workSocket.Close();
        Log("connection closed");
    }

    /// <summary>
    /// Sends a message to the automation tool.
    /// </summary>
    /// <param name="message">Message to be sent to the automation tool.</param>
    public void SocketWrite(string message)
    {
        server.Broadcast(message);
    }

    /// <summary>
    /// Logs a specified string.
    /// </summary>
    /// <param name="s">The string to be logged.</param>
    private void Log(string s)
    {
        Debug.Log("[Automation] " + s);
    }

    /// <summary>
    /// Close the socket connection.
    /// </summary>
    public void Close()
    {
        server.Stop();
    }
}
