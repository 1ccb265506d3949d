/*
 * Bust-out handling for the user's seat at the table. It holds entry points for the user standing
 * up or sitting out, for a popup loading and being dismissed, and for a completed purchase. Its
 * state is the seat number, whether a bust-out flow is running, the table's minimum and maximum
 * buy-in, and the game type.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Unity.Table
{
    public class BustOutNotification : Behavior
    {
        /// <summary>
        /// Fixed strings for the tracking calls; the Holdem out-of-chips and stood-up values are
        /// separate from each other.
        /// </summary>
        private const string ZTrackTable = "table";
        private const string ZTrackPlay = "play";
        private const string ZTrackHoldem = "holdem";
        private const string ZTrackHoldemOutOfChips = "holdem_ooc";
        private const string ZTrackStoodUp = "stood_up";
        
        private int      seatNumber;

        /// <summary>
        /// Marks whether the bust-out flow has started.
        /// </summary>
        private bool isInBustOutFlow;
        private long minimumBuyIn;
        private long maximumBuyIn;
        private TableConfiguration.GameType gameType;

        public BustOutNotification()
        {
        }

        public void Start()
        {
        }

        private void OnDestroy()
        {
        }

        public void OnUserStoodUp(int seatNumber)
        {
        }

        public void OnUserSatOut(int seatNumber)
        {
        }

        private void OnPopupLoaded(GameObject popupGameObject)
        {
        }

        private void OnPopupDismissed(Popup sender, PopupDismissedEventArgs args)
        {
        }

        public void OnPurchaseCompleted()
        {
        }
    }
}
