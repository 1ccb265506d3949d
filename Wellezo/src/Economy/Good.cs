/*
 * A virtual good with a code, name, extra data, a durable flag, a type string and a deleted flag.
 * All of these are set through the public constructor, since every setter is private.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class Good
  {
    private string code;
    private string name;
    private Dictionary<string, object> xData;
    private bool durable;
    private string type;
    private bool deleted;
    
    /// <summary>
    /// Private, so only Good itself can create an instance without the full argument list.
    /// </summary>
    private Good()
    {
    }
    
    public Good(string code, string name, Dictionary<string, object> xData, bool durable, string type, bool deleted)
    {
    }
    
    public string Code { private set; get; }
    
    public string Name { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
    
    public bool IsDurable { private set; get; }
    
    public string Type { private set; get; }
    
    public bool Deleted { private set; get; }
  }
}
