/*
 * An HTTP header set in which each name maps to a list of values, so one name can hold several
 * values. It can add, set, pop, clear and write headers to a BinaryWriter.
 */
using System.Collections.Generic;
using System.IO;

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
    }
    
    public void Add(string name, string value)
    {
    }
    
    public void Set(string name, string value)
    {
    }
    
    public void Pop(string name)
    {
    }
    
    public void Write(BinaryWriter stream)
    {
    }
    
    public void Clear()
    {
    }
  }
}
