/*
 * Shows, on a seat's chiclet, a gift bought for the player in that seat. Start subscribes to
 * TableState.BoughtGift and asks the feature framework for TableGiftFeature; TableGiftsReady keeps
 * the feature when the request succeeds. OnBoughtGift looks up the gift by id and passes its id
 * and picture URL to the BasicTableGift. It then sends tableGiftReceivedEventName to the FSM. A
 * gift bought before the feature is ready, or for another seat, is ignored.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Player;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Gifts;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class PlayerChicletGift : SeatNumberListener
    {
        private const string LogChannel = "PlayerChicletGift";

        private enum GiftButtonState
        {
            Invisible,
            Clickable,
            Unclickable
        }

        /// <summary>
        /// UI seat number stored by SetSeatNumber; 0 or below means unset.
        /// </summary>
        private int           seatNumber;
        public BasicTableGift gift;
        public string         tableGiftAnchorVariableName;        
        /// <summary>
        /// FSM event sent after a gift is shown; when empty or with no FSM, nothing is sent.
        /// </summary>
        public string         tableGiftReceivedEventName;
        public PlayMakerFSM   fsm;

        /// <summary>
        /// Null until TableGiftFeature loads successfully.
        /// </summary>
        private TableGiftFeature tableGifts;
        /// <summary>
        /// The last gift bought for this seat.
        /// </summary>
        private GiftInfo currentGift;
        private SeatManager seatManager;
        private PlayerData player;

        #region Unity API
        public void Start()
        {
            AddListeners();
            // Runs after the listener is added, so a gift bought before the feature is ready
            // reaches OnBoughtGift and is dropped there.
            Casino.CasinoApp.Instance.features.Request(TableGiftFeature.Name, TableGiftsReady);
        }

        public void OnDestroy()
        {
            // Matches AddListeners, so the static event does not keep a destroyed chiclet
            // referenced.
            RemoveListeners();
        }

        private void AddListeners()
        {
            TableState.BoughtGift += OnBoughtGift;
        }

        private void RemoveListeners()
        {
            TableState.BoughtGift -= OnBoughtGift;
        }
        #endregion

        private void TableGiftsReady(Feature feature, string name, bool successful)
        {
            if (successful)
            {
                tableGifts = (TableGiftFeature)feature;
            }
            // Removed after the first answer, whether or not the load succeeded, so a failed load
            // leaves tableGifts null and later gifts are ignored.
            Casino.CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(name, TableGiftsReady);
        }

        /// <summary>
        /// Hold em Hack to ensure that table gift is setup for the new table - 
        /// just in case the seat assignment event doesn't come before 
        /// onNewHandDealt
        /// </summary>
        public void RefreshGiftOnNewTable()
        {
        }

        private void UpdateGiftImage()
        {
        }

        #region EVENT HANDLING
        

        private void UpdateChickletState(PlayerData playerData, bool isSeating)
        {
        }

        public void OnPlayerJoinedTable(PlayerData joinedPlayer)
        {
        }

        public void OnPlayerLeftTable(PlayerData leftPlayer)
        {
        }

        /// <summary>
        /// A gift bought for this seat's player shows on the chiclet.
        /// </summary>
        public void OnBoughtGift(int fromSit, int toSit, int giftId)
        {
            // For example, with seatNumber 2 the gift must go to SeatManager.TableSeat(2); fromSit
            // is not checked.
            if (seatNumber <= 0 || toSit != SeatManager.TableSeat(seatNumber) || tableGifts == null)
            {
                return;
            }
            currentGift = tableGifts.GetGift(giftId);
            // No image-loaded callback is needed here.
            UpdateGift(null);
        }
        #endregion

        private void UpdateGift(BasicTableGift.GiftImageLoadHandler imageLoadedHandler)
        {
            UpdateGiftDisplay(imageLoadedHandler);
        }

        private void UpdateGiftDisplay(BasicTableGift.GiftImageLoadHandler imageLoadedHandler)
        {
            // No gift widget or no current gift means nothing is shown and no FSM event is sent.
            if (gift == null || currentGift == null)
            {
                return;
            }
            gift.UpdateGift(currentGift.id, currentGift.pictureUrl, imageLoadedHandler);
            if (fsm != null && !string.IsNullOrEmpty(tableGiftReceivedEventName))
            {
                fsm.SendEvent(tableGiftReceivedEventName);
            }
        }

        public override void SetSeatNumber(int seatNumber)
        {
            // Only stores the seat; an earlier gift is not redrawn for it.
            this.seatNumber = seatNumber;
        }

        public override void SetSeatManager(SeatManager manager)
        {
        }
    }
}
