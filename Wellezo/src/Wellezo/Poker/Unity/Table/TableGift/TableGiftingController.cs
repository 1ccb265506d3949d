/*
 * Drives the table gifting popup. It wires the tab, send and buy buttons, listens to gift
 * selection in its TableGiftsDataSource, and shows or hides the send and buy buttons from the main
 * player's seat, chips and the chosen gift. Init waits for the poker table feature before any
 * wiring. OnDisplayed and OnDismissed add and remove the stand-up and close-all handlers around
 * each showing. A send raises the table gifts feature's send game event with this popup and the
 * recipient zids, then logs how many recipients there were.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Player;
using Wellezo.Poker.Unity.UI;
using Wellezo.Casino.Common;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Unity.Loom;
using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Casino;
using PokerUser = Wellezo.Poker.Auth.PokerUser;
using PokerTableFeature = Wellezo.Poker.Table.PokerTableFeature;
using TableGiftsFeature = Wellezo.Poker.Features.TableGifts.TableGiftFeature;
using GlobalPopupController = Wellezo.Casino.Unity.UI.Popups.PopupController;
using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.Table.TableGift
{
    public class TableGiftingController : PopupControllerBase
    {
        public DynamicTableView tableView;
        public TableGiftsDataSource dataSource;

        public UIButton popularTab;
        public UIButton allTab;
        public UIButton sendGift;
        public UIButton sendGiftToAll;
        public UIButton buyMoreChips;
        public UIButton buyMoreChipsSmall;
        public UILabel sendGiftsLabel;

        private GiftInfo selectedGift = null;
        /// <summary>
        /// Receiver set through SetReceiverZid. When it is empty, Send Gift falls back to the main
        /// player's own zid and stores it, so later presses go there too until SetReceiverZid
        /// changes it.
        /// </summary>
        private string selectedZid;

        private const string BuyPagePopupName = "BuyPagePopup";
        private const string AllTabZtrackIdentifier = "all";
        private const string PopularTabZtrackIdentifier = "popular";

        //Localization Keys
        private const string BuyGiftIdentifier = "tablegifts.button.buyGift";
        private const string SendGiftIdentifier = "tablegifts.button.sendGift";
        
       
        #region PopupController

        public override void Init()
        {
            // The table feature is waited on only when it already exists; with no table feature,
            // the buttons and gift events are never wired.
            if(CasinoApp.Instance.features.GetFeature<PokerTableFeature>() != null)
            {
                CasinoApp.Instance.features.GetFeatureSafe<PokerTableFeature>(PokerTableFeatureLoaded);
            }          
        }

        private void PokerTableFeatureLoaded(Feature feature, string name, bool successful)
        {
            // Wiring happens only on a successful load of a PokerTableFeature, and each unassigned
            // button is skipped through Unity's object truth test.
            if (successful && feature is PokerTableFeature)
            {
                if (popularTab)
                {
                    UIEventListener.Get(popularTab.gameObject).onClick += delegate (GameObject button)
                    {
                        OnPopularClicked();
                    };
                }

                if (allTab)
                {
                    UIEventListener.Get(allTab.gameObject).onClick += delegate (GameObject button)
                    {
                        OnAllGiftsClicked();
                    };
                }

                if (sendGift)
                {
                    UIEventListener.Get(sendGift.gameObject).onClick += delegate (GameObject button)
                    {
                        OnSendGiftClicked();
                    };
                }

                if (sendGiftToAll)
                {
                    UIEventListener.Get(sendGiftToAll.gameObject).onClick += delegate (GameObject button)
                    {
                        OnSendGifttoAllClicked();
                    };
                }

                if (buyMoreChips)
                {
                    // The large and small buy buttons both open the same buy flow.
                    UIEventListener.Get(buyMoreChips.gameObject).onClick += delegate (GameObject button)
                    {
                        OnBuyMoreChipsButtonClicked();
                    };
                }

                if (buyMoreChipsSmall)
                {
                    UIEventListener.Get(buyMoreChipsSmall.gameObject).onClick += delegate (GameObject button)
                    {
                        OnBuyMoreChipsButtonClicked();
                    };
                }

                // From here on, gift selection drives the header and button updates; OnDestroy
                // removes both handlers.
                dataSource.giftSelected += GiftSelected;
                dataSource.giftDeselected += GiftDeselected;
            }
                    
        }
        
        private void OnGameEvent(string name, CheckableDictionary data)
        {
            switch (name)
            {
                // The screen reference is resolved first because the close event is sent with
                // myScreen's root view.
                case GlobalPopupController.AllCloseEventName:
                    EnsureReferencesAreSetup();
                    GlobalServices.Instance.SendGameEvent(ClosePopupControllerEventName, myScreen.GetRootView(), myScreen, null);
                    break;
            }
        }

        /// <summary>
        /// The stand-up handler and both send button states are set up each time the popup is
        /// shown, from the player's seat and chips at that moment.
        /// </summary>
        public override void OnDisplayed()
        {
            Player.Player player = PokerUser.mainPlayer;
            if (player != null)
            {
                player.Stood += PlayerStoodUp;
            }

            SetSendGiftButtonState();
            SetSendAllGiftButtonState();

            // This is paired with RemoveGameEvent in OnDismissed, so the close-all handler exists
            // only while the popup is displayed.
            GlobalServices.Instance.AddGameEvent(GlobalPopupController.AllCloseEventName, OnGameEvent);
        }

        public override void OnDismissed()
        {
            Player.Player player = PokerUser.mainPlayer;
            if (player != null)
            {
                player.Stood -= PlayerStoodUp;
            }

            GlobalServices.Instance.RemoveGameEvent(GlobalPopupController.AllCloseEventName, OnGameEvent);
        }

        private void EnsureReferencesAreSetup()
        {
            if (myScreen == null)
            {
                // The screen is the IScreen component on the popup's first child, so the popup
                // needs at least one child here.
                GameObject rootView = popup.transform.GetChild(0).gameObject;
                myScreen = rootView.GetComponent(typeof(Casino.Unity.UI.IScreen)) as Casino.Unity.UI.IScreen;
            }
        }                
        
        private void OnDestroy()
        {
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(PokerTableFeature.Name, PokerTableFeatureLoaded);

            if (dataSource != null)
            {
                dataSource.giftSelected -= GiftSelected;
                dataSource.giftDeselected -= GiftDeselected;
            }
        }

        private void PlayerStoodUp(Player.PlayerData player)
        {
            // Standing up closes every popup through the app's popup controller, not just this
            // one.
            ApplicationMonoBehaviour.popupController.ClosePopups();
        }

        #endregion
        #region Tab Click Actions
        public void OnPopularClicked()
        {
            TrackHeaderTabClick(PopularTabZtrackIdentifier);
            dataSource.LoadPopular();
        }

        public void OnAllGiftsClicked()
        {
            TrackHeaderTabClick(AllTabZtrackIdentifier);
            dataSource.LoadAll();
        }

        private void TrackHeaderTabClick(string headerName)
        {
            ZTrackBehaviouralICodes trackingICodes = new ZTrackBehaviouralICodes(Zybit.TableGiftsHeaders.CategoryICode, null);
            ZTrackBehaviouralLogging genusBase = Zybit.TableGiftsHeaders.ClickHeader().Tracking(trackingICodes);
            new TableGiftingUILogger(headerName, genusBase).Track();
        }
        
        public void OnSendGiftClicked()
        {
            // An empty or unset receiver is replaced by the player's own zid, and the replacement
            // is kept in selectedZid.
            if (string.IsNullOrEmpty(selectedZid))
            {
                selectedZid = PokerUser.mainPlayer.zid;
            }
            List<string> zidsToSend = new List<string> { selectedZid };
            SendTableGiftsButtonPressed(zidsToSend);
        }

        public void OnSendGifttoAllClicked()
        {           
            // The recipients are every zid key in the table's player dictionary; unlike the Send
            // to All visibility check, the user's own zid is not filtered out.
            List<string> zidsToSend = new List<string>(PokerUser.mainPlayer.Table.zidPlayerDataDict.Keys);
            SendTableGiftsButtonPressed(zidsToSend);
        }

        public void OnBuyMoreChipsButtonClicked()
        {
            // AddActiveScreen is called on the type to register BuyPagePopup before the Loom lobby
            // overlay is opened.
            LoomLobbyOverlayFeature loomLobbyOverlayFeature = CasinoApp.Instance.features.GetFeature<LoomLobbyOverlayFeature>();
            LoomLobbyOverlayFeature.AddActiveScreen(BuyPagePopupName);
            loomLobbyOverlayFeature.OpenLoomLobbyOverlay();
        }

        private void BuyPagePopupLoaded(GameObject popup)
        {
            if(popup is GameObject && popup.GetComponent<BuyPageController>() != null)
            {
                popup.GetComponent<BuyPageController>().Init();
                popup.GetComponent<BuyPageController>().ScreenLoaded();
            }
        }
        #endregion

        /// <summary>
        /// Hides this popup first, then closes every popup.
        /// </summary>
        public void ClearAllPopups()
        {
            ApplicationMonoBehaviour.popupController.Hide(popup);
            ApplicationMonoBehaviour.popupController.ClosePopups();
        }

        private void SetSendGiftButtonState()
        {
            if(sendGift == null)
            {
                return;
            }

            var player = PokerUser.mainPlayer;

            // Send Gift shows only for a seated player whose chips reach
            // BettingModel.SitInBuyInMinimum. For example, with a minimum of 200, a seated player
            // holding 150 chips has it hidden.
            if (!player.HasSeat())
            {
                SetSendGiftButtonActive(false);

                return;
            }

            if (player.Chips < BettingModel.SitInBuyInMinimum)
            {
                SetSendGiftButtonActive(false);

                return;
            }

            SetSendGiftButtonActive(true);
        }

        private void SetSendAllGiftButtonState()
        {
            if(sendGiftToAll == null)
            {
                return;
            }

            var player = PokerUser.mainPlayer;
            var table = player.Table;

            if (!player.HasSeat())
            {
                SetSendAllGiftButtonActive(false);

                return;
            }

            // Send to All shows when a seated main player shares the table with someone else whose
            // zid is non-empty, differs from the user's own, and has a table stack at or above the
            // sit-in minimum. The first such player ends the scan; with none, the button is
            // hidden.
            foreach (KeyValuePair<string, PlayerData> kvp in table.zidPlayerDataDict)
            {
                var zid = kvp.Key;
                var data = kvp.Value;

                if (!string.IsNullOrEmpty(zid) && !zid.Equals(PokerUser.userData.zid) && data.tableStack >= BettingModel.SitInBuyInMinimum)
                {
                    SetSendAllGiftButtonActive(true);

                    return;
                }
            }

            SetSendAllGiftButtonActive(false);
        }
               
        private void SetSendGiftButtonActive(bool active)
        {
            // An is-test is false for a null reference, so an unassigned button is left untouched.
            if(sendGift is UIButton)
            {
                sendGift.gameObject.SetActive(active);
            }
        }

        private void SetSendAllGiftButtonActive(bool active)
        {
            if(sendGiftToAll is UIButton)
            {
                sendGiftToAll.gameObject.SetActive(active);
            }
        }

        private void SetBuyMoreChipsButtonActive(bool active)
        {
            if(buyMoreChips is UIButton)
            {
                buyMoreChips.gameObject.SetActive(active);
            }
        }

        private void SetBuyMoreChipsSmallButtonActive(bool active)
        {
            if(buyMoreChipsSmall is UIButton)
            {
                buyMoreChipsSmall.gameObject.SetActive(active);
            }
        }

        //Helper method for any combo we may need.
        private void ShowSendGiftAndBuyMoreChips()
        {
            ShowSelectedButtons(true, false, true, false);
        }

        private void ShowSendGiftAndSendGiftToAll()
        {
            ShowSelectedButtons(true, true, false, false);
        }

        private void ShowBuyMoreChips()
        {
            ShowSelectedButtons(false, false, true, false);
        }

        /// <summary>
        /// The flags come in the order send gift, send gift to all, buy more chips, small buy more
        /// chips; the small buy button is hidden by all three helpers above.
        /// </summary>
        private void ShowSelectedButtons(bool showSendGift, bool showSendGiftToAll, bool showBuyMoreGift, bool showBuyMoreGiftSmall)
        {
            SetSendGiftButtonActive(showSendGift);
            SetSendAllGiftButtonActive(showSendGiftToAll);
            SetBuyMoreChipsButtonActive(showBuyMoreGift);
            SetBuyMoreChipsSmallButtonActive(showBuyMoreGiftSmall);
        }

        private void UpdateButtons(GiftInfo gift)
        {
            // Nothing changes unless at least one of the four buttons is assigned and a gift is
            // given.
            bool gotSendGiftButton = sendGift is UIButton;
            bool gotsendGiftToAll = sendGiftToAll is UIButton;
            bool gotBuyMoreChips = buyMoreChips is UIButton;
            bool gotBuyMoreChipsSmall = buyMoreChipsSmall is UIButton;
            if (!(gotSendGiftButton || gotsendGiftToAll || gotBuyMoreChips || gotBuyMoreChipsSmall))
            {
                return;
            }

            if (gift == null)
            {
                return;
            }

            var player = PokerUser.mainPlayer;
                       
            // When the gift costs more than the player's chips, Send Gift is first set by seat and
            // minimum, then overridden. An unseated player sees only Buy More Chips, and a seated
            // one sees Send Gift and Buy More Chips. For example, price 500 with 300 chips takes
            // this branch, and 600 chips skips it.
            if (player.Chips < gift.price)
            {
                SetSendGiftButtonState();

                if (!player.HasSeat())
                {
                    ShowBuyMoreChips();
                }
                else
                {
                    ShowSendGiftAndBuyMoreChips();
                }
            }

            // Runs for every gift. A seated player whose large or small buy button is inactive is
            // switched to Send Gift plus the large Buy More Chips button.
            SetBuyButtonsState();
        }
        
        private void GiftSelected(GiftInfo gift)
        {
            // The send-gift header takes the selected gift's price as its format argument.
            if (sendGiftsLabel)
            {
                //update Title Header of information panel.
                LocalizationService.Get(SendGiftIdentifier, sendGiftsLabel, false, gift.price);
            }

            selectedGift = gift;

            UpdateButtons(gift);
        }

     
        private void GiftDeselected(GiftInfo gift)
        {
            //update title header of information panel.
            if (sendGiftsLabel)
            {
                LocalizationService.Get(BuyGiftIdentifier, sendGiftsLabel);
            }

            selectedGift = null;

            // After deselection, a seated player sees Send Gift and Send to All whatever their
            // chips; an unseated one sees only Buy More Chips.
            var isPlayerSeated = PokerUser.mainPlayer.HasSeat();

            if (isPlayerSeated)
            {
                ShowSendGiftAndSendGiftToAll();
            }
            else
            {
                ShowBuyMoreChips();
            }
        }

        private void SetBuyButtonsState()
        {
            if (!PokerUser.mainPlayer.HasSeat())
            {
                return;
            }

            if (buyMoreChips && !buyMoreChips.gameObject.activeSelf)
            {
                ShowSendGiftAndBuyMoreChips();
            }

            if (buyMoreChipsSmall && !buyMoreChipsSmall.gameObject.activeSelf)
            {            
                ShowSendGiftAndBuyMoreChips();
            }
        }        
             
        /** brief gameDelegate for send button */               
        private void SendTableGiftsButtonPressed(List<string> zidsToSend)
        {
            // The send is a global game event carrying this popup and the recipient list; the
            // analytics entry records only the recipient count.
            GlobalServices.Instance.SendGameEvent(TableGiftsFeature.SendGiftsEventName, popup, zidsToSend);

            //Analytics
            new TableGiftingUserInitiatedActionLogger()
                .SetRecipientCount(zidsToSend.Count)
                .Track();
        }
        
        /// <summary>
        /// Stores the receiver and re-evaluates Send Gift from the player's seat and chips, not
        /// from the chosen gift's price.
        /// </summary>
        public void SetReceiverZid(string selectedZid)
        {
            
            this.selectedZid = selectedZid;
            SetSendGiftButtonState();
        }

        /// <summary>
        /// Passes through to the data source, which clears its selection and scrolls its view back.
        /// </summary>
        public void DeselectAllGifts()
        {
            if (dataSource != null)
            {
                dataSource.DeselectAllGifts();
            }
        }
    }
}
