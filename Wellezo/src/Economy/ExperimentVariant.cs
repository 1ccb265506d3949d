/*
 * One experiment variant, made of a name, an int number and extra data.
 */
using System.Collections.Generic;

namespace Economy
{
  public class ExperimentVariant
  {
    private string name;
    private int number;
    private Dictionary<string, object> xData;
    
    public ExperimentVariant(string name, int number, Dictionary<string, object> xData)
    {
    }
    
    public string Name { private set; get; }
    
    /// <summary>
    /// The number an Experiment's ActiveVariantNumber is compared against.
    /// </summary>
    public int Number { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
  }
}
