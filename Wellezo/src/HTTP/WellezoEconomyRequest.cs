/*
 * Abstract base for economy HTTP requests. It holds the method, protocol and body bytes, the
 * response, a done flag, redirect limit, gzip and cache options, any exception, state, headers and
 * a cookie switch. Subclasses supply the hash function and both send methods. The parameterless
 * Send sits next to a private sent flag.
 */
using System;
using System.Net;
using System.Text;

namespace HTTP
{
  public abstract class WellezoEconomyRequest
  {
    /// <summary>
    /// Static, so one end-of-line byte array is shared by every request.
    /// </summary>
    public static byte[] EOL = new byte[] { 13, 10 };
    public string method;
    public string protocol;
    public byte[] bytes;
    public WellezoEconomyResponse response;
    public bool isDone;
    public int maximumRedirects;
    public bool acceptGzip;
    public bool useCache;
    public Exception exception;
    public WellezoEconomyRequestState state;
    public WellezoEconomyHeaders headers;
    public bool enableCookies;
    public Uri uri;
    /// <summary>
    /// Static, so every request shares one cookie container, and cookies set by one response are
    /// visible to later requests.
    /// </summary>
    public static CookieContainer cookies;
    private bool sent;
    
    public abstract string CalculateHash(string input);
    
    public WellezoEconomyRequest(string method, string uri)
    {
      this.method = method;
      this.uri = new Uri(uri);
      this.protocol = "HTTP/1.1";
      this.maximumRedirects = 0;
      this.headers = new WellezoEconomyHeaders();
      this.headers.Set("Host", this.uri.Host + ":" + this.uri.Port);
      this.state = WellezoEconomyRequestState.Waiting;
    }
    
    public WellezoEconomyRequest(string method, string uri, byte[] bytes) : this(method, uri)
    {
      this.bytes = bytes;
    }
    
    public void Send()
    {
      if (this.sent)
      {
        throw new WellezoEconomyHTTPException("Request already sent");
      }
      this.sent = true;
      this.Send(null);
    }
    
    /// <summary>
    /// Setter-only: text can be assigned but not read back through this property.
    /// </summary>
    public string Text { set { this.bytes = Encoding.UTF8.GetBytes(value); } }
    
    public abstract void SendAsync();
    
    public abstract void Send(Action<WellezoEconomyResponse> responseHandler);
  }
}
