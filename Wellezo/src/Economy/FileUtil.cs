/*
 * Writes, wipes and creates local data stores. Each store is named either by a DatabaseType value
 * or by a string key, and every public overload has a private helper that works on the key or on a
 * file name. The constructor is private, so only FileUtil's own code can create an instance, and
 * the single static field is where that instance is kept.
 */
using System.Collections.Generic;
using System.IO;
using Economy.Utils;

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
      // The names the data access objects use for the same stores.
      Configuration = ConfigurationData,
      CatalogConfiguration = Catalog,
      CatalogPrimaryCurrencyConfig = Catalog,
      CatalogUseCaseConfig = Catalog,
      PrimaryCurrencyConfig = Goods,
      UpdateCategoriesConfig = Goods,
      VirtualGoods = Goods,
      MessageAssets = PlayerMessage,
      UserBalances = Balance,
      UserInventory = Inventory,
      UserProperties = Properties,
      VirtualMoneyHistoryPending = PurchaseQueue,
      VirtualMoneyHistoryCompleted = TransactionHistory,
      RealMoneyHistory = RealTransactionHistory,
      BuiltInCounters = Counters,
      LiveCounters = Counters,
      CurrentEvents = EventTrackingEvent,
      UnsentEvents = EventTrackingEvent,
    }
    
    private const string LOG_TAG = "FILE_UTIL";
    private static readonly FileUtil fileUtil = new FileUtil();
    private static readonly string fileExtension = null;
    
    private FileUtil()
    {
    }

    public static FileUtil Instance
    {
      get { return FileUtil.fileUtil; }
    }

    /// <summary>
    /// The folder that holds the stores, under the player's persistent data.
    /// </summary>
    public static string Folder
    {
      get { return Path.Combine(UnityEngine.Application.persistentDataPath, "economy"); }
    }

    /// <summary>
    /// Reads back every record of a store, in the order they were written; none when it has no file.
    /// </summary>
    public List<Dictionary<string, object>> Read(FileUtil.DatabaseType type)
    {
      List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
      string fileName = FileUtil.FileName(type.ToString());
      lock (FileUtil.fileUtil)
      {
        if (!File.Exists(fileName))
        {
          return records;
        }
        foreach (string line in File.ReadAllLines(fileName))
        {
          if (line.Length > 0)
          {
            records.Add(EconomyJson.Parse(line) as Dictionary<string, object>);
          }
        }
      }
      return records;
    }

    private static string FileName(string identifierKey)
    {
      return Path.Combine(FileUtil.Folder, identifierKey + FileUtil.fileExtension);
    }
    
    /// <summary>
    /// Takes a whole list of records, where WriteOne takes a single record.
    /// </summary>
    public void Write(FileUtil.DatabaseType type, List<Dictionary<string, object>> records)
    {
      lock (FileUtil.fileUtil)
      {
        this.WipeForKey(type.ToString());
        foreach (Dictionary<string, object> record in records)
        {
          this.WriteOneForKey(type.ToString(), record);
        }
      }
    }
    
    public void WipeFile(string identifierKey)
    {
      this.WipeForKey(identifierKey);
    }
    
    public void WipeFile(FileUtil.DatabaseType type)
    {
      this.WipeForKey(type.ToString());
    }
    
    public void WriteOne(string identifierKey, Dictionary<string, object> record)
    {
      this.WriteOneForKey(identifierKey, record);
    }
    
    public void WriteOne(FileUtil.DatabaseType type, Dictionary<string, object> record)
    {
      this.WriteOneForKey(type.ToString(), record);
    }
    
    public void CreateDatabase(string identifierKey)
    {
      this.CreateDatabaseForKey(identifierKey);
    }
    
    public void CreateDatabase(FileUtil.DatabaseType type)
    {
      this.CreateDatabaseForKey(type.ToString());
    }
    
    private void CreateDatabaseForKey(string identifierKey)
    {
      lock (FileUtil.fileUtil)
      {
        Directory.CreateDirectory(FileUtil.Folder);
        if (!File.Exists(FileUtil.FileName(identifierKey)))
        {
          File.WriteAllText(FileUtil.FileName(identifierKey), string.Empty);
        }
      }
    }
    
    private void WriteOneToFile(string fileName, Dictionary<string, object> record)
    {
      Directory.CreateDirectory(FileUtil.Folder);
      File.AppendAllText(fileName, EconomyJson.ToJson(record) + "\n");
    }
    
    private void WipeForKey(string identifierKey)
    {
      lock (FileUtil.fileUtil)
      {
        if (File.Exists(FileUtil.FileName(identifierKey)))
        {
          File.Delete(FileUtil.FileName(identifierKey));
        }
      }
    }
    
    private void WriteOneForKey(string identifierKey, Dictionary<string, object> record)
    {
      lock (FileUtil.fileUtil)
      {
        this.WriteOneToFile(FileUtil.FileName(identifierKey), record);
      }
    }
  }
}
