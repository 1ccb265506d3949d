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
    /// Adds metadata for PokerTableTime objects.
    /// </summary>
    /// <param name="go">The GameObject that represents the node.</param>
    /// <param name="metadataHolder">The structure that will contain the metadata on exit.</param>
    protected override void AddMetadata(GameObject go, Dictionary<string, object> metadataHolder)
    {
    }
}
