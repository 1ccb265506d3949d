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
      this.balances = new Dictionary<string, long>();
      this.balancesLock = new object();
      this.inventory = new Dictionary<string, long>();
      this.inventoryLock = new object();
      this.cohorts = new Dictionary<string, Cohort>();
      this.cohortsLock = new object();
      this.inventoryExpiriesLock = new object();
      this.primitiveDataLock = new object();
    }
    
    public long GetBalance(string currencyCode)
    {
      lock (this.balancesLock)
      {
        long balance;
        this.balances.TryGetValue(currencyCode, out balance);
        return balance;
      }
    }

    /// <summary>
    /// Takes the balances as they stand elsewhere (the files or the server) in place of these.
    /// </summary>
    public void SetBalances(Dictionary<string, long> balances)
    {
      lock (this.balancesLock)
      {
        this.balances = new Dictionary<string, long>(balances);
      }
    }

    public void ApplyTransaction(TransactionRecord transaction, bool isSet)
    {
      foreach (AccountAdjustmentRecord adjustment in transaction.AdjustmentRecords)
      {
        this.ApplyAccountAdjustment(adjustment);
      }
    }
    
    public void ApplyAccountAdjustment(AccountAdjustmentRecord adjustment)
    {
      if (adjustment.Type == AccountAdjustmentRecordType.Currency)
      {
        this.AdjustCurrency(adjustment);
      }
      else
      {
        this.AdjustGood(adjustment);
      }
    }
    
    private void AdjustCurrency(AccountAdjustmentRecord adjustment)
    {
      lock (this.balancesLock)
      {
        this.balances[adjustment.Code] = this.GetBalance(adjustment.Code) + adjustment.Amount;
      }
    }
    
    private void AdjustGood(AccountAdjustmentRecord adjustment)
    {
      lock (this.inventoryLock)
      {
        long count;
        this.inventory.TryGetValue(adjustment.Code, out count);
        this.inventory[adjustment.Code] = count + adjustment.Amount;
      }
    }
    
    public void WipeAll()
    {
      lock (this.balancesLock)
      {
        this.balances.Clear();
      }
      lock (this.inventoryLock)
      {
        this.inventory.Clear();
      }
      lock (this.cohortsLock)
      {
        this.cohorts.Clear();
      }
    }
    
    public void SetCatalogTimestamp(DateTime dateTime)
    {
    }
    
    public void SetGoodsTimestamp(DateTime dateTime)
    {
    }
    
    public void SetLoginIdentification(string loginIdentification)
    {
      lock (this.primitiveDataLock)
      {
        this.loginIdentification = loginIdentification;
      }
    }
  }
}
