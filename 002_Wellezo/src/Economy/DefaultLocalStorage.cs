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
    }
    
    public void Initialize()
    {
    }
    
    public virtual void OnDestroy()
    {
    }
    
    public virtual void WipeAll()
    {
    }
    
    public void WipeTransactionHistory()
    {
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
    }
    
    public virtual void SaveTransactionsToDisk()
    {
    }
    
    public virtual void SetCatalogTimestamp(DateTime dateTime)
    {
    }
    
    public virtual void SetGoodsTimestamp(DateTime dateTime)
    {
    }
    
    public virtual void SetLoginIdentification(string loginIdentification)
    {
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
