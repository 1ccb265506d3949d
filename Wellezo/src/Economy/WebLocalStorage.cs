/*
 * Platform subclass of DefaultLocalStorage that overrides each of its virtual members: teardown,
 * wiping, payment provider item updates in both price forms, saving transactions, timestamps,
 * login identification, transaction track and status, counters, and the tracking event queue.
 * Initialize, AddCounter, SyncServerTime and LoadOfflineCatalog are not overridden, so the base
 * versions run for it. It keeps its own static instance field, separate from the base class field
 * of the same kind.
 */
using System;
using Economy;
using System.Collections.Generic;

namespace Economy
{
  public class WebLocalStorage : DefaultLocalStorage
  {
    private const string LOG_TAG = "LOCAL_STORAGE";
    /// <summary>
    /// Hides nothing in the base: the base field is private, so this is a second, independent
    /// static field.
    /// </summary>
    private static readonly WebLocalStorage instance = null;
    
    public WebLocalStorage()
    {
    }
    
    public override void OnDestroy()
    {
    }
    
    public override void WipeAll()
    {
    }
    
    public override void UpdateItemsFromPaymentProvider(Dictionary<string, string> localizedNames, Dictionary<string, string> localizedDescriptions, Dictionary<string, Price> localizedPrices)
    {
    }
    
    public override void UpdateItemsFromPaymentProvider(Dictionary<string, string> localizedNames, Dictionary<string, string> localizedDescriptions, Dictionary<string, string> localizedPrices)
    {
    }
    
    public override void SaveTransactionsToDisk()
    {
    }
    
    public override void SetCatalogTimestamp(DateTime dateTime)
    {
    }
    
    public override void SetGoodsTimestamp(DateTime dateTime)
    {
    }
    
    public override void SetLoginIdentification(string loginIdentification)
    {
    }
    
    public override void UpdateIncurredTransactionsTrack(int track, int checkpoint)
    {
    }
    
    public override void UpdateIncurredTransactionsStatus(List<string> transactionIds)
    {
    }
    
    public override void PersistCountersCollection()
    {
    }
    
    public override void WipeCountersCollection()
    {
    }
    
    public override void AddEventToQueue(TrackingEvent current)
    {
    }
    
    public override void UpdateEventInQueue(TrackingEvent current)
    {
    }
    
    public override void DeleteEventsFromQueue(List<TrackingEvent> events)
    {
    }
    
    public override void DeleteAllEvents()
    {
    }
  }
}
