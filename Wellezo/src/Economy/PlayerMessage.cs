/*
 * A message sent to the player, with a type, code, date, title, body text, sender identifiers and
 * an economy digest. Currency and good adjustments are held in separate lists. The acknowledged
 * state can be changed directly through IsAcknowledged or through AcknowledgeMessage.
 */
using System;
using System.Collections.Generic;

namespace Economy
{
  public class PlayerMessage
  {
    private PlayerMessageType type;
    private string code;
    private string title;
    private string message;
    private bool acknowledged;
    private Snid senderSnid;
    private string senderZid;
    private List<AccountAdjustmentRecord> currencyAdjustments;
    private List<AccountAdjustmentRecord> goodAdjustments;
    private string economyDigest;
    
    public PlayerMessage(string code, PlayerMessageType type, DateTime date, string title, string message, Snid senderSnid, string senderZid, List<AccountAdjustmentRecord> currencyAdjustments, List<AccountAdjustmentRecord> goodAdjustments, bool acknowledged, string economyDigest)
    {
    }
    
    public PlayerMessageType Type { private set; get; }
    
    public string Code { private set; get; }
    
    public DateTime Date { private set; get; }
    
    public string Title { private set; get; }
    
    public string Message { private set; get; }
    
    /// <summary>
    /// The one property with a public setter, so acknowledgement can change after the message is
    /// built.
    /// </summary>
    public bool IsAcknowledged { set; get; }
    
    public Snid SenderSnid { private set; get; }
    
    public string SenderZid { private set; get; }
    
    public List<AccountAdjustmentRecord> CurrencyAdjustments { private set; get; }
    
    public List<AccountAdjustmentRecord> GoodAdjustments { private set; get; }
    
    public string EconomyDigest { private set; get; }
    
    public void AcknowledgeMessage()
    {
    }
  }
}
