/*
 * An experiment with a name, a variant count, the active variant's number and extra data. The
 * longer constructor also takes the full variant list and the active variant object, so the active
 * variant is available both as a number and as an ExperimentVariant.
 */
using System.Collections.Generic;

namespace Economy
{
  public class Experiment
  {
    private string name;
    private int variantsCount;
    private int activeVariantNumber;
    private Dictionary<string, object> xData;
    private List<ExperimentVariant> variants;
    private ExperimentVariant activeVariant;
    
    public Experiment(string name, int variantsCount, int activeVariantNumber, Dictionary<string, object> xData)
    {
    }
    
    public Experiment(string name, int variantsCount, int activeVariantNumber, Dictionary<string, object> xData, List<ExperimentVariant> variants, ExperimentVariant activeVariant)
    {
    }
    
    public string Name { private set; get; }
    
    public int VariantsCount { private set; get; }
    
    /// <summary>
    /// An int index into the variants. ActiveVariant holds the matching object when the longer
    /// constructor is used.
    /// </summary>
    public int ActiveVariantNumber { private set; get; }
    
    public Dictionary<string, object> XData { private set; get; }
    
    public List<ExperimentVariant> Variants { private set; get; }
    
    public ExperimentVariant ActiveVariant { private set; get; }
  }
}
