/*
 * Holds one player's account in memory: balances and inventory as counts keyed by string, cohorts
 * keyed by string, plus a login identification, a track number and a time offset from the server.
 * Transactions and single account adjustments arrive through the public apply methods, and the
 * private currency and good helpers take an adjustment record. Each keyed collection has its own
 * lock object, and two more locks cover inventory expiries and primitive values.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class UserAccountInMemoryDao : UserAccountDataAccessObject
  {
    /// <summary>
    /// Counts are long, so a balance or item count can go past the int range without wrapping.
    /// </summary>
    private Dictionary<string, long> balances;
    /// <summary>
    /// The lock fields are readonly, so the reference can't be swapped after construction and every
    /// holder locks the same object.
    /// </summary>
    private readonly object balancesLock;
    private Dictionary<string, long> inventory;
    private readonly object inventoryLock;
    private Dictionary<string, Cohort> cohorts;
    private readonly object cohortsLock;
    private readonly object inventoryExpiriesLock;
    private readonly object primitiveDataLock;
    private string loginIdentification;
    private int track;
    /// <summary>
    /// A TimeSpan offset rather than an absolute time, so it can be added to any local time.
    /// </summary>
    private TimeSpan serverTimeOffset;
    
    public UserAccountInMemoryDao()
    {
    }
    
    public void ApplyTransaction(TransactionRecord transaction, bool isSet)
    {
    }
    
    public void ApplyAccountAdjustment(AccountAdjustmentRecord adjustment)
    {
    }
    
    private void AdjustCurrency(AccountAdjustmentRecord adjustment)
    {
    }
    
    private void AdjustGood(AccountAdjustmentRecord adjustment)
    {
    }
    
    public void WipeAll()
    {
    }
    
    public void SetCatalogTimestamp(DateTime dateTime)
    {
    }
    
    public void SetGoodsTimestamp(DateTime dateTime)
    {
    }
    
    public void SetLoginIdentification(string loginIdentification)
    {
    }
  }
}
