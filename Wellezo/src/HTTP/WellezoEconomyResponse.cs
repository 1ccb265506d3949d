/*
 * The answer to an economy request: status code and message, headers and body bytes.
 */
using System.Collections.Generic;
using System.Text;

namespace HTTP
{
  public class WellezoEconomyResponse
  {
    public int status;
    public string message;
    public Dictionary<string, string> headers = new Dictionary<string, string>();
    public byte[] bytes = new byte[0];

    public string Text
    {
      get { return Encoding.UTF8.GetString(this.bytes); }
    }
  }

  public enum WellezoEconomyRequestState
  {
    Waiting,
    Reading,
    Done
  }
}
