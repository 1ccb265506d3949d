/*
 * Groups counter values in a two-level string-keyed map whose innermost values are int.
 * AddCounters takes a list of Counter objects, and WipeAll clears the collection. Access goes
 * through a readonly lock object.
 */
using System.Collections.Generic;

namespace Economy
{
  public class CountersCollection
  {
    private const string LOG_TAG = "COUNTERS_COLLECTION";
    /// <summary>
    /// Four-digit year, then two-digit month and day, joined by hyphens.
    /// </summary>
    private const string DATE_FORMAT = "yyyy-MM-dd";
    private readonly object collectionLock;
    private Dictionary<string, Dictionary<string, int>> collection;
    
    public CountersCollection()
    {
    }
    
    private CountersCollection(Dictionary<string, Dictionary<string, int>> collection)
    {
    }
    
    /// <summary>
    /// Both accessors are public, so any caller can replace the whole map.
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> Collection { set; get; }
    
    public void AddCounters(List<Counter> readyToSyncCounters)
    {
    }
    
    public void WipeAll()
    {
    }
  }
}
