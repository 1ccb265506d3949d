using System.Collections.Generic;
using UnityEngine;
using Wellezo.Poker.UI;
using Wellezo.Poker;

/// <summary>
/// Simple command, used just for retrieving extra information from PokerTableTime.
/// </summary>
public class PokerTableTime : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "PokerTableTime";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_POKER_TABLE_TIME_FILTER = 0;

    public PokerTableTime(CoordinatesCalculator context) : base(context)
    {
    }

    public PokerTableTime(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_POKER_TABLE_TIME_FILTER);
    }

    /// <summary>
    /// Adds metadata for PokerTableTime objects.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, Dictionary<string, object> metadataHolder)
    {
    }
}
