/*
 * Describes one change to an account: a type, a code, a long amount and a long duration. The
 * three-argument constructor leaves duration out, and CombineWithAdjustment takes a second record
 * to merge into this one.
 */
using System;

namespace Economy
{
  public class AccountAdjustmentRecord
  {
    private AccountAdjustmentRecordType type;
    private string code;
    private long amount;
    private long duration;
    
    /// <summary>
    /// Private, so only this class's own code can build a record without arguments.
    /// </summary>
    private AccountAdjustmentRecord()
    {
    }
    
    public AccountAdjustmentRecord(AccountAdjustmentRecordType type, string code, long amount)
    {
      this.Type = type;
      this.Code = code;
      this.Amount = amount;
    }
    
    public AccountAdjustmentRecord(AccountAdjustmentRecordType type, string code, long amount, long duration)
    {
      this.Type = type;
      this.Code = code;
      this.Amount = amount;
      this.Duration = duration;
    }
    
    public AccountAdjustmentRecordType Type { private set; get; }
    
    public string Code { private set; get; }
    
    public long Amount { private set; get; }
    
    public long Duration { private set; get; }
    
    /// <summary>
    /// Takes another AccountAdjustmentRecord and changes this instance rather than returning a new
    /// one.
    /// </summary>
    public void CombineWithAdjustment(AccountAdjustmentRecord adjustment)
    {
      this.Amount += adjustment.Amount;
      this.Duration += adjustment.Duration;
    }
  }
}
