/*
 * Storage front end that pairs a file-backed and an in-memory data access object for each kind of
 * economy data: configuration, goods, player messages, user account, catalog, transaction history,
 * counters and tracking events. Callers go through one object for wiping, timestamps, login
 * identification, transaction track and status, counters, server time, the tracking event queue
 * and catalog updates from the payment provider. Most methods are virtual so a platform subclass
 * can replace them. Initialize, WipeTransactionHistory, AddCounter, SyncServerTime and
 * LoadOfflineCatalog are not virtual, so every subclass shares them unchanged.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class DefaultLocalStorage : LocalStorage
  {
    private const string LOG_TAG = "LOCAL_STORAGE";
    /// <summary>
    /// Protected, so subclasses can read and set it as well as the base class.
    /// </summary>
    protected bool started;
    protected ConfigurationDataFileDao configurationDataFileDao;
    protected ConfigurationDataInMemoryDao configurationDataInMemoryDao;
    protected GoodsFileDao goodsFileDao;
    protected GoodsInMemoryDao goodsInMemoryDao;
    protected PlayerMessageFileDao playerMessageFileDao;
    protected PlayerMessageInMemoryDao playerMessageInMemoryDao;
    protected UserAccountFileDao userAccountFileDao;
    protected UserAccountInMemoryDao userAccountInMemoryDao;
    protected CatalogFileDao catalogFileDao;
    protected CatalogInMemoryDao catalogInMemoryDao;
    protected TransactionHistoryFileDao transactionHistoryFileDao;
    protected TransactionHistoryInMemoryDao transactionHistoryInMemoryDao;
    protected CountersInMemoryDao countersInMemoryDao;
    protected CountersFileDao countersFileDao;
    protected TrackingEventInMemoryDao trackingEventsInMemoryDao;
    protected TrackingEventFileDao trackingEventsFileDao;
    /// <summary>
    /// Static and readonly: one field shared by every DefaultLocalStorage, assignable only from a
    /// static initializer or static constructor.
    /// </summary>
    private static readonly DefaultLocalStorage instance = null;
    
    public DefaultLocalStorage()
    {
      this.configurationDataFileDao = new ConfigurationDataFileDao();
      this.configurationDataInMemoryDao = new ConfigurationDataInMemoryDao();
      this.goodsFileDao = new GoodsFileDao();
      this.goodsInMemoryDao = new GoodsInMemoryDao();
      this.playerMessageFileDao = new PlayerMessageFileDao();
      this.playerMessageInMemoryDao = new PlayerMessageInMemoryDao();
      this.userAccountFileDao = new UserAccountFileDao();
      this.userAccountInMemoryDao = new UserAccountInMemoryDao();
      this.catalogFileDao = new CatalogFileDao();
      this.catalogInMemoryDao = new CatalogInMemoryDao();
      this.transactionHistoryFileDao = new TransactionHistoryFileDao();
      this.transactionHistoryInMemoryDao = new TransactionHistoryInMemoryDao(new Dictionary<string, object>());
      this.countersInMemoryDao = new CountersInMemoryDao();
      this.countersFileDao = new CountersFileDao();
      this.trackingEventsInMemoryDao = new TrackingEventInMemoryDao();
      this.trackingEventsFileDao = new TrackingEventFileDao();
    }
    
    /// <summary>
    /// The catalog the server last sent.
    /// </summary>
    public Catalog Catalog
    {
      get { return this.catalogInMemoryDao.Catalog; }
      set { this.catalogInMemoryDao.Catalog = value; }
    }

    /// <summary>
    /// The committed transactions the server has not taken yet.
    /// </summary>
    public List<TransactionRecord> PendingTransactions { private set; get; }

    public long GetBalance(string currencyCode)
    {
      return this.userAccountInMemoryDao.GetBalance(currencyCode);
    }

    /// <summary>
    /// Takes the server's balances in place of the local ones.
    /// </summary>
    public void SetBalances(Dictionary<string, long> balances)
    {
      this.userAccountInMemoryDao.SetBalances(balances);
      this.userAccountFileDao.SetBalances(balances);
      foreach (TransactionRecord transaction in this.PendingTransactions)
      {
        this.userAccountInMemoryDao.ApplyTransaction(transaction, false);
        this.userAccountFileDao.ApplyTransaction(transaction, false);
      }
      this.userAccountFileDao.FlushUserAccount();
    }

    /// <summary>
    /// Whether the files hold an account from an earlier run.
    /// </summary>
    public bool HasCachedAccount
    {
      get { return this.userAccountFileDao.Balances.Count > 0 || this.PendingTransactions.Count > 0; }
    }

    /// <summary>
    /// Applies a committed transaction to the balances and keeps it until the server takes it.
    /// </summary>
    public void CommitTransaction(TransactionRecord transaction, bool pending)
    {
      this.userAccountInMemoryDao.ApplyTransaction(transaction, false);
      this.userAccountFileDao.ApplyTransaction(transaction, false);
      if (pending)
      {
        this.PendingTransactions.Add(transaction);
        this.transactionHistoryFileDao.AddTransaction(transaction);
      }
      this.SaveTransactionsToDisk();
    }

    /// <summary>
    /// Drops the transactions the server has taken.
    /// </summary>
    public void TransactionsSent(List<TransactionRecord> transactions)
    {
      foreach (TransactionRecord transaction in transactions)
      {
        this.PendingTransactions.Remove(transaction);
        this.transactionHistoryFileDao.RemoveTransaction(transaction.TransactionIdentifier);
      }
      this.transactionHistoryFileDao.FlushVirtualTransactions();
    }

    public void Initialize()
    {
      this.userAccountFileDao.Load();
      this.userAccountInMemoryDao.SetBalances(this.userAccountFileDao.Balances);
      this.PendingTransactions = this.transactionHistoryFileDao.Load();
      this.started = true;
    }
    
    public virtual void OnDestroy()
    {
    }
    
    public virtual void WipeAll()
    {
      this.configurationDataFileDao.WipeAll();
      this.goodsFileDao.WipeAll();
      this.playerMessageFileDao.WipeAll();
      this.userAccountFileDao.WipeAll();
      this.catalogFileDao.WipeAll();
      this.transactionHistoryFileDao.WipeAll();
      this.countersFileDao.WipeAll();
      this.trackingEventsFileDao.wipeAll();
      this.userAccountInMemoryDao.WipeAll();
      this.catalogInMemoryDao.WipeAll();
      this.PendingTransactions = new List<TransactionRecord>();
    }
    
    public void WipeTransactionHistory()
    {
      this.transactionHistoryFileDao.WipeAll();
      this.PendingTransactions = new List<TransactionRecord>();
    }
    
    /// <summary>
    /// Takes prices as Price objects. The overload below takes them as strings, matching the two
    /// forms of Item's localized price setters.
    /// </summary>
    public virtual void UpdateItemsFromPaymentProvider(Dictionary<string, string> localizedNames, Dictionary<string, string> localizedDescriptions, Dictionary<string, Price> localizedPrices)
    {
    }
    
    public virtual void UpdateItemsFromPaymentProvider(Dictionary<string, string> localizedNames, Dictionary<string, string> localizedDescriptions, Dictionary<string, string> localizedPrices)
    {
      Catalog catalog = this.Catalog;
      if (catalog == null)
      {
        return;
      }
      foreach (Item item in catalog.Items)
      {
        string text;
        if (localizedNames.TryGetValue(item.Sku, out text) && text != null)
        {
          item.SetLocalizedNameFromPaymentSource(text);
        }
        if (localizedDescriptions.TryGetValue(item.Sku, out text) && text != null)
        {
          item.SetLocalizedDescriptionFromPaymentSource(text);
        }
        if (localizedPrices.TryGetValue(item.Sku, out text) && text != null)
        {
          item.SetLocalizedPriceFromPaymentSource(text);
        }
      }
    }
    
    public virtual void SaveTransactionsToDisk()
    {
      this.userAccountFileDao.FlushUserAccount();
      this.transactionHistoryFileDao.FlushVirtualTransactions();
    }
    
    public virtual void SetCatalogTimestamp(DateTime dateTime)
    {
    }
    
    public virtual void SetGoodsTimestamp(DateTime dateTime)
    {
    }
    
    public virtual void SetLoginIdentification(string loginIdentification)
    {
      this.userAccountFileDao.SetLoginIdentification(loginIdentification);
      this.userAccountInMemoryDao.SetLoginIdentification(loginIdentification);
    }
    
    /// <summary>
    /// Takes a track number and a checkpoint, the same two int values that TransactionRecord
    /// carries.
    /// </summary>
    public virtual void UpdateIncurredTransactionsTrack(int track, int checkpoint)
    {
    }
    
    public virtual void UpdateIncurredTransactionsStatus(List<string> transactionIds)
    {
    }
    
    public void AddCounter(Counter counter)
    {
    }
    
    public virtual void PersistCountersCollection()
    {
    }
    
    public virtual void WipeCountersCollection()
    {
    }
    
    public void SyncServerTime(DateTime serverTime)
    {
    }
    
    public virtual void AddEventToQueue(TrackingEvent current)
    {
    }
    
    public virtual void UpdateEventInQueue(TrackingEvent current)
    {
    }
    
    public virtual void DeleteEventsFromQueue(List<TrackingEvent> events)
    {
    }
    
    public virtual void DeleteAllEvents()
    {
    }
    
    public void LoadOfflineCatalog()
    {
    }
  }
}
