/*
 * Sends economy requests over a TcpClient stream. A request can be written to any Stream, sent
 * with a response callback, or sent asynchronously through a worker method that takes a state
 * object. The nested ActiveConnection holds one host, port, SSL flag, client and stream, and
 * Connect opens it. All ActiveConnection objects share one static pool list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace HTTP
{
  /// <summary>
  /// Sends an economy request as raw HTTP/1.1 over a TcpClient, wrapped in SSL when the URI uses
  /// https. Send uses the assigned connection or opens a new one, writes the request through
  /// WriteToStream, parses the reply with ReadResponse, then closes the connection. Errors are
  /// caught and stored in exception instead of being thrown, and response is left null. SendAsync
  /// runs the same Send on a thread-pool thread with no handler, so callers poll isDone, response
  /// and exception. ActiveConnection adds each opened connection to a shared static list and
  /// removes it on Close.
  /// </summary>
  public class TcpClientRequest : WellezoEconomyRequest
  {
    /// <summary>
    /// Public field, so code outside the request can assign the connection it uses.
    /// </summary>
    public TcpClientRequest.ActiveConnection upgradedConnection;

    /// <summary>
    /// The header that carries the hash of the body.
    /// </summary>
    public const string HashHeader = "X-Economy-Hash";

    public TcpClientRequest(string method, string uri) : base(method, uri)
    {
    }

    public TcpClientRequest(string method, string uri, byte[] bytes) : base(method, uri, bytes)
    {
    }

    /// <summary>
    /// The hex SHA-256 of the text, which the server computes again over the body it gets.
    /// </summary>
    public override string CalculateHash(string input)
    {
      using (SHA256 sha = SHA256.Create())
      {
        StringBuilder hex = new StringBuilder();
        foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(input)))
        {
          hex.Append(b.ToString("x2"));
        }
        return hex.ToString();
      }
    }
    
    public void WriteToStream(Stream outputStream)
    {
      // A null body is sent as zero bytes, so Content-Length becomes 0 and the hash is taken over
      // an empty string.
      byte[] body = this.bytes ?? new byte[0];
      this.headers.Set("Content-Length", body.Length.ToString());
      this.headers.Set(HashHeader, this.CalculateHash(Encoding.UTF8.GetString(body)));
      // Asking the server to close the connection lets ReadResponse read to the end of the stream
      // when the reply has no Content-Length.
      this.headers.Set("Connection", "close");
      BinaryWriter writer = new BinaryWriter(outputStream);
      writer.Write(Encoding.ASCII.GetBytes(this.method.ToUpperInvariant() + " " + this.uri.PathAndQuery + " " + this.protocol));
      writer.Write(WellezoEconomyRequest.EOL);
      this.headers.Write(writer);
      writer.Write(WellezoEconomyRequest.EOL);
      writer.Write(body);
      writer.Flush();
    }
    
    public override void Send(Action<WellezoEconomyResponse> responseHandler)
    {
      this.isDone = false;
      this.exception = null;
      try
      {
        // A new connection takes the host and port from the URI and uses SSL only for the https
        // scheme.
        TcpClientRequest.ActiveConnection connection = this.upgradedConnection ?? new TcpClientRequest.ActiveConnection(this.uri.Host, this.uri.Port, this.uri.Scheme == "https");
        connection.Connect();
        try
        {
          this.WriteToStream(connection.Stream);
          this.state = WellezoEconomyRequestState.Reading;
          this.response = TcpClientRequest.ReadResponse(connection.Stream);
        }
        finally
        {
          // Runs whether writing or reading succeeded, so the socket is closed and leaves the
          // pool. Connect sits outside this try, so a failed Connect never reaches Close.
          connection.Close();
        }
      }
      catch (Exception e)
      {
        // Connect, SSL and malformed-reply errors all land here, and the handler below still runs,
        // with a null response.
        this.exception = e;
        this.response = null;
      }
      this.state = WellezoEconomyRequestState.Done;
      this.isDone = true;
      if (responseHandler != null)
      {
        responseHandler(this.response);
      }
    }
    
    public override void SendAsync()
    {
      // Passes this request as the work-item state, and the worker casts it back before sending.
      ThreadPool.QueueUserWorkItem(this.SendAsyncWorker, this);
    }
    
    private void SendAsyncWorker(object state)
    {
      ((TcpClientRequest)state).Send(null);
    }

    private static WellezoEconomyResponse ReadResponse(Stream stream)
    {
      WellezoEconomyResponse response = new WellezoEconomyResponse();
      // Splitting into at most three parts keeps a multi-word reason phrase whole. "HTTP/1.1 404
      // Not Found" gives status 404 and message "Not Found".
      string[] statusLine = TcpClientRequest.ReadLine(stream).Split(new char[] { ' ' }, 3);
      if (statusLine.Length < 2)
      {
        throw new WellezoEconomyHTTPException("Bad status line");
      }
      response.status = int.Parse(statusLine[1]);
      response.message = statusLine.Length > 2 ? statusLine[2] : string.Empty;
      // Reads header lines until the first empty one, the blank line before the body. Names are
      // trimmed and lowercased, so a repeated name keeps its last value.
      for (string line = TcpClientRequest.ReadLine(stream); line.Length > 0; line = TcpClientRequest.ReadLine(stream))
      {
        int colon = line.IndexOf(':');
        response.headers[line.Substring(0, colon).Trim().ToLowerInvariant()] = line.Substring(colon + 1).Trim();
      }
      string length;
      MemoryStream body = new MemoryStream();
      if (response.headers.TryGetValue("content-length", out length))
      {
        byte[] buffer = new byte[int.Parse(length)];
        int read = 0;
        // One Read may return fewer bytes than asked, so the loop runs until exactly
        // Content-Length bytes have arrived. A Read of zero before then means the peer closed
        // early.
        while (read < buffer.Length)
        {
          int n = stream.Read(buffer, read, buffer.Length - read);
          if (n <= 0)
          {
            throw new WellezoEconomyHTTPException("Connection closed in the body");
          }
          read += n;
        }
        body.Write(buffer, 0, buffer.Length);
      }
      else
      {
        // With no length header, the body is whatever remains until the server closes the stream.
        stream.CopyTo(body);
      }
      response.bytes = body.ToArray();
      return response;
    }

    private static string ReadLine(Stream stream)
    {
      StringBuilder line = new StringBuilder();
      // Reads a byte at a time so nothing past the line is taken from the stream, which leaves the
      // body bytes in place. It stops at LF or end of stream, drops CR, and turns each byte into
      // one char.
      for (int c = stream.ReadByte(); c >= 0 && c != '\n'; c = stream.ReadByte())
      {
        if (c != '\r')
        {
          line.Append((char)c);
        }
      }
      return line.ToString();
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
        this.host = host;
        this.port = port;
        this.useSsl = useSsl;
      }

      public Stream Stream
      {
        get { return this.stream; }
      }
      
      public void Connect()
      {
        this.client = new TcpClient(this.host, this.port);
        this.stream = this.client.GetStream();
        // The raw network stream is wrapped, and the handshake checks against the host name before
        // any request bytes are written.
        if (this.useSsl)
        {
          SslStream ssl = new SslStream(this.stream);
          ssl.AuthenticateAsClient(this.host);
          this.stream = ssl;
        }
        lock (typeof(TcpClientRequest.ActiveConnection))
        {
          // The list is created on first connect, under the same type lock that Close takes.
          TcpClientRequest.ActiveConnection.connectionPool = TcpClientRequest.ActiveConnection.connectionPool ?? new List<TcpClientRequest.ActiveConnection>();
          TcpClientRequest.ActiveConnection.connectionPool.Add(this);
        }
      }

      public void Close()
      {
        lock (typeof(TcpClientRequest.ActiveConnection))
        {
          TcpClientRequest.ActiveConnection.connectionPool.Remove(this);
        }
        this.client.Close();
      }
    }
  }
}
