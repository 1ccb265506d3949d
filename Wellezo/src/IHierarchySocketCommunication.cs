/// <summary>
/// The socket side of the HierarchyManager: sends its answers to the automation tool and closes the connection.
/// </summary>
public interface IHierarchySocketCommunication
{
    void SocketWrite(string message);

    void Close();
}
