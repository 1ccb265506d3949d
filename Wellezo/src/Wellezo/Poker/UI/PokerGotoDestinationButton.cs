///----------------------------------------------------
/// File:		PokerGotoDestinationButton.cs
/// Date:		September 24, 2013
/// 
/// DA handler that manages moving between chip status bar popups in Poker
///----------------------------------------------------

using UnityEngine;
using Wellezo.Poker.Features;
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// Poker DO goto destination button handler. Uses message and feature system to manage object state changes
    /// </summary>
    public class PokerGotoDestinationButton : Wellezo.Casino.Unity.Behavior
    {
        public string destination;

        /// <summary>
        /// Used to relay additional information required to launch a new location, can be generic data as is relayed (string only now)
        /// </summary>
        public string additionalData = string.Empty;
        /// <summary>
        /// Mouse down handler.
        /// </summary>
        /// <param name="isPressed">Is pressed.</param>
        private void OnPress(bool isPressed)
        {
        }
    }
}
