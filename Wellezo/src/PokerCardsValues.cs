using System.Collections.Generic;
using UnityEngine;
using Wellezo.Poker.UI;
using Wellezo.Poker;

/// <summary>
/// Simple command, used just for retrieving extra information from cards (like their values).
/// </summary>
public class PokerCardsValues : ICoordenateCalculatorCommand
{
    /// <summary>
    /// The name of the calculator required for processing in the commands
    /// </summary>
    private static string CALCULATOR_NAME = "PokerCardsValues";

    /// <summary>
    /// Used as an id to validate the type of node
    /// </summary>
    private static int SHOW_POKER_CARDS_VALUES_FILTER = 0;

    public PokerCardsValues(CoordinatesCalculator context) : base(context)
    {
    }

    public PokerCardsValues(CoordinatesCalculator context, ICoordenateCalculatorCommand next) : base(context, next)
    {
    }

    public override string GetCalculatorName()
    {
        return CALCULATOR_NAME;
    }

    public override int GetFilterValue()
    {
        return FilterValue(ref SHOW_POKER_CARDS_VALUES_FILTER);
    }

    /// <summary>
    /// Adds metadata for tetrisCard objects.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
    }
}
