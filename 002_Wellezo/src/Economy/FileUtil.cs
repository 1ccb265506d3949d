/*
 * Writes, wipes and creates local data stores. Each store is named either by a DatabaseType value
 * or by a string key, and every public overload has a private helper that works on the key or on a
 * file name. The constructor is private, so only FileUtil's own code can create an instance, and
 * the single static field is where that instance is kept.
 */
using System.Collections.Generic;

namespace Economy
{
  public class FileUtil
  {
    /// <summary>
    /// Each store has an explicit int number from 1 to 17. Renumbering or reusing a value changes
    /// which store that number selects.
    /// </summary>
    public enum DatabaseType : int
    {
      Catalog = 1,
      ConfigurationData = 2,
      Goods = 3,
      PlayerMessage = 4,
      Balance = 5,
      Inventory = 6,
      Cohort = 7,
      Properties = 8,
      TransactionHistory = 9,
      PurchaseQueue = 10,
      Counters = 11,
      InventoryExpiries = 12,
      TransactionIdentifiers = 13,
      RealTransactionHistory = 14,
      GameConfigData = 15,
      EventTrackingEvent = 16,
      DistinctVirtualTransactions = 17,
    }
    
    private const string LOG_TAG = "FILE_UTIL";
    private static readonly FileUtil fileUtil;
    private static readonly string fileExtension = null;
    
    private FileUtil()
    {
    }
    
    /// <summary>
    /// Takes a whole list of records, where WriteOne takes a single record.
    /// </summary>
    public void Write(FileUtil.DatabaseType type, List<Dictionary<string, object>> records)
    {
    }
    
    public void WipeFile(string identifierKey)
    {
    }
    
    public void WipeFile(FileUtil.DatabaseType type)
    {
    }
    
    public void WriteOne(string identifierKey, Dictionary<string, object> record)
    {
    }
    
    public void WriteOne(FileUtil.DatabaseType type, Dictionary<string, object> record)
    {
    }
    
    public void CreateDatabase(string identifierKey)
    {
    }
    
    public void CreateDatabase(FileUtil.DatabaseType type)
    {
    }
    
    private void CreateDatabaseForKey(string identifierKey)
    {
    }
    
    private void WriteOneToFile(string fileName, Dictionary<string, object> record)
    {
    }
    
    private void WipeForKey(string identifierKey)
    {
    }
    
    private void WriteOneForKey(string identifierKey, Dictionary<string, object> record)
    {
    }
  }
}
