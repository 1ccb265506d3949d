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
    /// Adds metadata for tetrisCard objects.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, System.Collections.Generic.Dictionary<string, object> metadataHolder)
    {
    }
}
