using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Player;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Gifts;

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

        private int           seatNumber;
        public BasicTableGift gift;
        public string         tableGiftAnchorVariableName;        
        public string         tableGiftReceivedEventName;
        public PlayMakerFSM   fsm;

        private TableGiftFeature tableGifts;
        private GiftInfo currentGift;
        private SeatManager seatManager;
        private PlayerData player;

        #region Unity API
        public void Start()
        {
        }

        public void OnDestroy()
        {
        }

        private void AddListeners()
        {
        }

        private void RemoveListeners()
        {
        }
        #endregion

        private void TableGiftsReady(Feature feature, string name, bool successful)
        {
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

        public void OnBoughtGift(int fromSit, int toSit, int giftId)
        {
        }
        #endregion

        private void UpdateGift(BasicTableGift.GiftImageLoadHandler imageLoadedHandler)
        {
        }

        private void UpdateGiftDisplay(BasicTableGift.GiftImageLoadHandler imageLoadedHandler)
        {
        }

        public override void SetSeatNumber(int seatNumber)
        {
        }

        public override void SetSeatManager(SeatManager manager)
        {
        }
    }
}
