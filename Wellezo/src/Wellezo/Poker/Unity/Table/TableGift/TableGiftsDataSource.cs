/*
 * Feeds a dynamic table with gift cells and reports gift selection. Start waits for the table
 * gifts feature, but only when a poker table feature exists. The delivered list becomes the shown
 * list, and Popular and All category lists are built from it for the tabs to swap in. Selecting a
 * cell stores the gift as SelectedGift and raises giftSelected. Deselecting clears it and raises
 * giftDeselected for the gift at the last selected index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Features.Zoom;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino;
using Wellezo.Poker.Table;
using TableGiftsFeature = Wellezo.Poker.Features.TableGifts.TableGiftFeature;


namespace Wellezo.Poker.Unity.Table.TableGift
{
    public class TableGiftsDataSource : DynamicTableDataSource
    {
        public const string GiftImageKey = "giftImage";
        public const string GiftImageCacheStrategyKey = "giftImageCacheStrategy";
        public const string GiftNameKey = "giftName";
        public const string GiftPriceKey = "giftPrice";
        public const string GiftPriceRawKey = "giftPriceRaw";
        public float cellBufferRatio;
        public UIScrollView scrollView;
        public string cellPrefabName;
        public int numberOfColumns;

        /// <summary>
        /// The list the table shows right now: the full feature list after load, then whichever
        /// category list a tab picked; cell data indexes into it.
        /// </summary>
        private List<GiftInfo> giftInfoList;
        private List<GiftInfo> popularGiftList = null;
        private List<GiftInfo> allGiftList = null;
        /// <summary>
        /// Index of the last selection; deselection reads this instead of the indices it is given.
        /// </summary>
        private int selectedGiftIndex;

        public delegate void GiftSelectionEvent(GiftInfo selectedGift);
        public delegate void GiftDeSelectionEvent(GiftInfo deselectedGift);
      
        private GiftSelectionEvent giftSelectionEvent;
        private GiftDeSelectionEvent giftDeSelectionEvent;
       
        /// <summary>
        /// Custom add and remove over private delegates, which stay null with no subscribers; that
        /// is why each raise checks for null.
        /// </summary>
        public event GiftSelectionEvent giftSelected
        {
            add
            {
                giftSelectionEvent += value;
            }
            remove
            {
                giftSelectionEvent -= value;
            }
        }
       
        public event GiftDeSelectionEvent giftDeselected
        {
            add
            {
                giftDeSelectionEvent += value;
            }

            remove
            {
                giftDeSelectionEvent -= value;
            }
        }

        /// <summary>
        /// The gift selected in the table now; none when no gift is.
        /// </summary>
        public GiftInfo SelectedGift { get; private set; }

        /// <summary>
        /// The table the gifts are sent at.
        /// </summary>
        public string tableId
        {
            get
            {
                PokerTableFeature feature = PokerTableFeature.GetFeature();
                // Read from the table feature's state machine on every access, so it follows the
                // table the player is at now.
                return feature == null || feature.tableStateMachine == null ? null : feature.tableStateMachine.table.tableGuid;
            }
        }

        public override bool IsInitialized()
        {
            // Reports ready once some list has been set, which normally first happens when the
            // gifts feature delivers.
            return giftInfoList != null;
        }

        public override CheckableDictionary GetTableCellDataAtIndex(int index)
        {
            GiftInfo gift = giftInfoList[index];
            CheckableDictionary cellData = new CheckableDictionary();
            cellData.Add(GiftImageKey, gift.pictureUrl);
            cellData.Add(GiftImageCacheStrategyKey, TableGiftsFeature.TableGiftCacheStrategyName);
            cellData.Add(GiftNameKey, gift.name);
            cellData.Add(GiftPriceKey, Wellezo.Casino.Localization.LocalizationService.MakeLocalizedMoneyString(gift.price, false));
            cellData.Add(GiftPriceRawKey, gift.price);
            // The cell is flagged selected when its gift is the current SelectedGift.
            cellData.Add(GiftCell.SelectedKey, SelectedGift == gift);
            return cellData;
        }

        public override int GetCellCount()
        {
            return giftInfoList == null ? 0 : giftInfoList.Count;
        }

        public override string GetCellPrefabName()
        {
            return cellPrefabName;
        }

        public override UIScrollView GetScrollView()
        {
            return scrollView;
        }

        public override float GetCellBufferRatio()
        {
            return cellBufferRatio;
        }

        public override float GetFirstCellPositionNudge()
        {
            return 0f;
        }

        private void Start()
        {
            // Without a table feature, the list stays null and GetCellCount gives 0.
            if (PokerTableFeature.GetFeature() != null)
            {
                CasinoApp.Instance.features.GetFeatureSafe<TableGiftsFeature>(TableGiftsFeatureReady);
            }
        }

        private void OnDestroy()
        {
        }

        private void TableGiftsFeatureReady(Feature feature, string name, bool successful)
        {
            if (successful)
            {
                giftInfoList = ((TableGiftsFeature)feature).Gifts;
                InitializeCategoryLists();
            }
        }

        private void InitializeCategoryLists()
        {
            // An empty or missing list leaves both category lists null.
            if ((giftInfoList == null) || (giftInfoList.Count == 0))
            {
                return;
            }

            // Popular keeps gifts whose popular flag is true. All keeps every gift whose giftId
            // does not contain the premium item's giftId as a substring, so with a premium id
            // "p1", a gift "p1_gold" is also left out.
            popularGiftList = giftInfoList.FindAll(delegate (GiftInfo info)
            {
                return info.popular == true;
            });
            allGiftList = giftInfoList.FindAll(delegate (GiftInfo info)
            {
                return !info.giftId.Contains(PokerShoutoutShopData.PremiumItemData.giftId);
            });
        }

        public override void HandleCellsSelected(HashSet<int> cellIndices)
        {
            // The loop keeps the last index the set yields, so a single gift is selected even if
            // several indices arrive.
            foreach (int index in cellIndices)
            {
                selectedGiftIndex = index;
            }
            // The table's cell index is mapped to a list index through GetApplicationCellIndex
            // before the lookup.
            GiftInfo selectedGift = giftInfoList[GetApplicationCellIndex(selectedGiftIndex)];
            if (selectedGift == null)
            {
                return;
            }

            SelectedGift = selectedGift;
            //SEND a GiftSelectionEvent
            //Send the selected GiftInfo through the event.
            if (giftSelectionEvent != null)
            {
                giftSelectionEvent(selectedGift);
            }
        }

        public override void HandleCellsDeselected(HashSet<int> cellIndices)
        {
            // The argument is not read, and the gift comes from the stored index; this is what
            // lets DeselectAllGifts pass null.
            GiftInfo deselectedGift = giftInfoList[GetApplicationCellIndex(selectedGiftIndex)];
            if (deselectedGift == null)
            {
                return;
            }

            SelectedGift = null;
            //SEND a GiftDeselectionEvent
            //Send the selected GiftInfo through the event.
            if (giftDeSelectionEvent != null)
            {
                giftDeSelectionEvent(deselectedGift);
            }
        }

        //TAB specific Methods
        public void LoadPopular()
        {
            // Switching tabs swaps the backing list and re-initializes the table; SelectedGift is
            // left as it was.
            giftInfoList = popularGiftList;
            InitializeDataSource();
        }

        public void LoadAll()
        {
            giftInfoList = allGiftList;
            InitializeDataSource();
        }
        
        public void DeselectAllGifts()
        {
            HandleCellsDeselected(null);
            // After clearing the selection, the scroll view stops and moves back to x = 0 and z =
            // 0, keeping its y.
            scrollView.currentMomentum = Vector3.zero;
            scrollView.transform.localPosition = new Vector3(0, scrollView.transform.localPosition.y, 0.0f);
        }
        
    }
}
