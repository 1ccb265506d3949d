/*
 * One economy transaction: its identifier, date, status, list of account adjustments, optional
 * purchase and reason. It also carries a checkpoint and track, a receiver, a transfer flag and an
 * economy digest. The short constructor leaves out everything from checkpoint onward.
 * AddAdjustment takes one record at a time.
 */
using System;
using System.Collections.Generic;
using Economy.Utils;

namespace Economy
{
  public class TransactionRecord
  {
    private string transactionIdentifier;
    private TransactionStatus status;
    private List<AccountAdjustmentRecord> adjustmentRecords;
    private Purchase purchase;
    private string reason;
    private int checkpoint;
    private int track;
    private Snid receiverSnid;
    private string receiverZid;
    private bool transfer;
    private string economyDigest;
    
    public TransactionRecord(string transactionIdentifier, DateTime date, TransactionStatus status, Purchase purchase, string reason)
    {
      this.TransactionIdentifier = transactionIdentifier;
      this.Date = date;
      this.Status = status;
      this.Purchase = purchase;
      this.Reason = reason;
      this.AdjustmentRecords = new List<AccountAdjustmentRecord>();
    }
    
    public TransactionRecord(string transactionIdentifier, DateTime date, TransactionStatus status, Purchase purchase, string reason, int checkpoint, int track, Snid receiverSnid, string receiverZid, bool transfer, string economyDigest) : this(transactionIdentifier, date, status, purchase, reason)
    {
      this.Checkpoint = checkpoint;
      this.Track = track;
      this.ReceiverSnid = receiverSnid;
      this.ReceiverZid = receiverZid;
      this.IsTransfer = transfer;
      this.EconomyDigest = economyDigest;
    }
    
    public string TransactionIdentifier { private set; get; }
    
    public DateTime Date { private set; get; }
    
    /// <summary>
    /// Status, AdjustmentRecords, Purchase, Track and EconomyDigest have public setters, so these
    /// can change after the record is built. The rest are fixed at construction.
    /// </summary>
    public TransactionStatus Status { set; get; }
    
    public List<AccountAdjustmentRecord> AdjustmentRecords { set; get; }
    
    public Purchase Purchase { set; get; }
    
    public string Reason { private set; get; }
    
    public int Checkpoint { private set; get; }
    
    public int Track { set; get; }
    
    public Snid ReceiverSnid { private set; get; }
    
    public string ReceiverZid { private set; get; }
    
    public bool IsTransfer { private set; get; }
    
    public string EconomyDigest { set; get; }
    
    /// <summary>
    /// The record as the local files and the server requests carry it.
    /// </summary>
    public Dictionary<string, object> ToDictionary()
    {
      List<object> adjustments = new List<object>();
      foreach (AccountAdjustmentRecord adjustment in this.AdjustmentRecords)
      {
        adjustments.Add(new Dictionary<string, object> { { "type", adjustment.Type.ToString() }, { "code", adjustment.Code }, { "amount", adjustment.Amount }, { "duration", adjustment.Duration } });
      }
      Dictionary<string, object> data = new Dictionary<string, object>();
      data["id"] = this.TransactionIdentifier;
      data["date"] = this.Date.ToString("o");
      data["status"] = this.Status.ToString();
      data["reason"] = this.Reason;
      data["adjustments"] = adjustments;
      return data;
    }

    public static TransactionRecord FromDictionary(Dictionary<string, object> data)
    {
      TransactionRecord record = new TransactionRecord((string)data["id"], DateTime.Parse((string)data["date"]).ToUniversalTime(), (TransactionStatus)Enum.Parse(typeof(TransactionStatus), (string)data["status"]), null, data["reason"] as string);
      foreach (object entry in (List<object>)data["adjustments"])
      {
        Dictionary<string, object> adjustment = (Dictionary<string, object>)entry;
        record.AddAdjustment(new AccountAdjustmentRecord((AccountAdjustmentRecordType)Enum.Parse(typeof(AccountAdjustmentRecordType), (string)adjustment["type"]), (string)adjustment["code"], Convert.ToInt64(adjustment["amount"]), EconomyJson.GetLong(adjustment, "duration")));
      }
      return record;
    }

    public void AddAdjustment(AccountAdjustmentRecord adjustment)
    {
      this.AdjustmentRecords.Add(adjustment);
    }
  }
}
