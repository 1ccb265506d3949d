/*
 * Sends economy requests over a TcpClient stream. A request can be written to any Stream, sent
 * with a response callback, or sent asynchronously through a worker method that takes a state
 * object. The nested ActiveConnection holds one host, port, SSL flag, client and stream, and
 * Connect opens it. All ActiveConnection objects share one static pool list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;

namespace HTTP
{
  public class TcpClientRequest : WellezoEconomyRequest
  {
    /// <summary>
    /// Public field, so code outside the request can assign the connection it uses.
    /// </summary>
    public TcpClientRequest.ActiveConnection upgradedConnection;
    
    public void WriteToStream(Stream outputStream)
    {
    }
    
    public override void Send(Action<WellezoEconomyResponse> responseHandler)
    {
    }
    
    public override void SendAsync()
    {
    }
    
    private void SendAsyncWorker(object state)
    {
    }
    
    public class ActiveConnection
    {
      private string host;
      private int port;
      private bool useSsl;
      private TcpClient client;
      private Stream stream;
      /// <summary>
      /// Static, so every ActiveConnection in the process sees the same list.
      /// </summary>
      private static List<TcpClientRequest.ActiveConnection> connectionPool = null;
      
      public ActiveConnection(string host, int port, bool useSsl)
      {
      }
      
      public void Connect()
      {
      }
    }
  }
}
