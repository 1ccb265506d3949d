namespace Wellezo.Poker.Table {

public partial class PokerTableModel
{
  /// <summary>The configuration of the table's room (config).</summary>
  public TableConfiguration roomConfig { get { return config; } }

  /// <summary>The id of the table's room, as the table data names it.</summary>
  public string tableGuid { get; protected set; }

  /// <summary>The zid of the player hosting the table, when the table data names one.</summary>
  public string hostZid { get; protected set; }
}
}
