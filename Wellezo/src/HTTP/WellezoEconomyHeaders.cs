/*
 * An HTTP header set in which each name maps to a list of values, so one name can hold several
 * values. It can add, set, pop, clear and write headers to a BinaryWriter.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace HTTP
{
  public class WellezoEconomyHeaders
  {
    /// <summary>
    /// A list per name, which is what lets one header name repeat.
    /// </summary>
    private Dictionary<string, List<string>> headers;
    
    public WellezoEconomyHeaders()
    {
      this.headers = new Dictionary<string, List<string>>();
    }
    
    public void Add(string name, string value)
    {
      List<string> values;
      if (!this.headers.TryGetValue(name, out values))
      {
        values = new List<string>();
        this.headers[name] = values;
      }
      values.Add(value);
    }
    
    public void Set(string name, string value)
    {
      this.headers[name] = new List<string> { value };
    }
    
    public void Pop(string name)
    {
      this.headers.Remove(name);
    }
    
    public void Write(BinaryWriter stream)
    {
      foreach (KeyValuePair<string, List<string>> header in this.headers)
      {
        foreach (string value in header.Value)
        {
          stream.Write(Encoding.ASCII.GetBytes(header.Key + ": " + value));
          stream.Write(WellezoEconomyRequest.EOL);
        }
      }
    }
    
    public void Clear()
    {
      this.headers.Clear();
    }
  }
}
