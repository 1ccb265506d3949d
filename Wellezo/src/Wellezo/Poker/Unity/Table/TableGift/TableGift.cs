/*
 * Keeps a buy-gifts button in step with user selection at the table and tracks gift sends. Awake
 * subscribes to the user list's selection and to the gift list's select and deselect events, and
 * OnDestroy unsubscribes. Each of these events, along with Start and a per-frame check in Update,
 * recomputes whether the button shows. The button shows only while no user is selected. A send is
 * tracked against the current table with the shop's premium, chips and XP prices.
 */
using System.Collections.Generic;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Framework.ZTrack.Runtime.Payloads;
using Wellezo.Framework.ZTrack.Runtime.Targets;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Player;
using Wellezo.Poker.Unity.UI;
using Wellezo.Poker.Unity.UserList;

using Zybit = Wellezo.Poker.Analytics.Zybit;

namespace Wellezo.Poker.Unity.Table.TableGift
{
    public class TableGift : Behavior
    {
        public UserListDataSource userListDataSource;
        public TableGiftsDataSource tableGiftsDataSource;
        public UIButton buyGiftsButton;
        
        private GiftInfo selectedGift;
        private string[] zids;
        /// <summary>
        /// Flipped each time SetBuyGiftButtonState changes the button's active state. Example: the
        /// button is active and a user is selected, so the button is hidden and this turns true,
        /// and Update stops re-checking until another change flips it back.
        /// </summary>
        private bool isBuyGiftButtonHiddenOnStart;
        
        private void Awake()
        {
            if (userListDataSource != null)
            {
                userListDataSource.usersSelected += UserSelected;
            }
         
            if (tableGiftsDataSource != null)
            {
                tableGiftsDataSource.giftSelected += GiftSelected;
                tableGiftsDataSource.giftDeselected += GiftDeselected;
            }
        }
        void Start()
        {
            if(buyGiftsButton != null)
                SetBuyGiftButtonState();
        }
        
        private void Update()
        {
            // Re-checks only while no screen is loading, the button exists and is inactive, and
            // the flag is false.
            if(!ApplicationMonoBehaviour.screenManager.isScreenLoading && buyGiftsButton != null && !buyGiftsButton.gameObject.activeSelf && !isBuyGiftButtonHiddenOnStart)          
                SetBuyGiftButtonState();
        }
        
        private void OnDestroy()
        {
            if (userListDataSource != null)
            {
                userListDataSource.usersSelected -= UserSelected;
            }
            
            if (tableGiftsDataSource != null)
            {
                tableGiftsDataSource.giftSelected -= GiftSelected;
                tableGiftsDataSource.giftDeselected -= GiftDeselected;
            }
        }

        /// <summary>
        /// Hands this one zid to the user list as its pre-selection, which leaves that user out
        /// only if the list has not built its unfiltered snapshot yet.
        /// </summary>
        public void SetupTableGiftPreSelection(string zid)
        {
            if(userListDataSource != null)
                userListDataSource.AddPreSelection(new List<string>{zid});            
        }
        
        private void SetBuyGiftButtonState()
        {
            if(buyGiftsButton == null)
                return;

            // The button shows when there is no user list or nothing is selected in it; a gift
            // being selected or not does not matter.
            bool showBuyGiftsButton = userListDataSource == null || !userListDataSource.HasSelection;
            if(showBuyGiftsButton != buyGiftsButton.gameObject.activeSelf)
                isBuyGiftButtonHiddenOnStart ^= true;
            buyGiftsButton.gameObject.SetActive(showBuyGiftsButton);
        }

        private void GiftSelected(GiftInfo gift)
        {
            selectedGift = gift;
            SetBuyGiftButtonState();
        }

        private void UserSelected(HashSet<string> selectedZids)
        {
            // The set is copied into an array, so later changes to the set leave zids as it was at
            // this event.
            zids = new string[selectedZids.Count];
            selectedZids.CopyTo(zids);

            SetBuyGiftButtonState();
        }

        private void GiftDeselected(GiftInfo gift)
        {
            selectedGift = null;
            SetBuyGiftButtonState();
        }

        private void SendTableGiftsButtonPressed()
        {
            // Nothing is tracked while no recipient has been selected.
            if (zids != null && zids.Length > 0)
            {
                // send zTrack if we have recipients
                ProcessSendTableGiftsZtrack();
            }
        }

        private void ProcessSendTableGiftsZtrack()
        {
            // The payload carries each of the premium item, chips and XP prices twice as strings,
            // and it targets the table from the gift data source's tableId.
            GiftInfo premiumItemsData = PokerShoutoutShopData.PremiumItemData;
            GiftInfo chipsData = PokerShoutoutShopData.ChipsData;
            GiftInfo xpData = PokerShoutoutShopData.XpData;
                        
            Zybit.TableGifts.SendGift()
            .Tracking(new ZTrackBehaviouralICodes(Zybit.TableGifts.SendGiftICode, null))
            .Target(new ZTable(tableGiftsDataSource.tableId, null))
            .Payload(new GiftSentPartialPayload(premiumItemsData.price.ToString(), premiumItemsData.price.ToString(),
                                                chipsData.price.ToString(), chipsData.price.ToString(),
                                                xpData.price.ToString(), xpData.price.ToString())     
            ).Track();
        }
    }
}
