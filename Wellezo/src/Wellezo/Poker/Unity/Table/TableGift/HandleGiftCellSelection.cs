/*
 * Keeps one gift cell's selection display in step with that cell's data. Awake subscribes a
 * handler to the cell's select and deselect events. Start caches the cell's selection object and
 * runs the same handler once to set the starting state. Each call reads the cell's selected flag
 * and switches the selection to match.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Features.TableGifts;

using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.Table.TableGift
{
    public class HandleGiftCellSelection : Behavior
    {
        public GameObject selectedBackground;
        public GameObject tableGiftCell;
        /// <summary>
        /// Cached in Start, before Start's own handler call; UpdateFromDictionary uses it.
        /// </summary>
        private DynamicTableCellSelection select;

        public void Start()
        {
            // set initial state trough first selection/deselection, so individual marbles are plugged correctly
            select = tableGiftCell.GetComponent<DynamicTableCell>().CellSelection;
            HandleCellEvent(tableGiftCell.GetComponent<DynamicTableCell>());
            
        }

        public void Awake()
        {
            // listen to select event
            DynamicTableCell cell = tableGiftCell.GetComponent<DynamicTableCell>();
            cell.CellSelectedEvent += HandleCellEvent; 
            cell.CellDeselectedEvent += HandleCellEvent;
        } 
         
        /// <summary>
        /// A true value under GiftCell.SelectedKey gives the selected state; false gives the
        /// deselected state.
        /// </summary>
        private void UpdateFromDictionary(CheckableDictionary dictionary)
        {
            // make sure marbles are all in correct states
            if (dictionary.GetValue<bool>(GiftCell.SelectedKey)) // mark player selected
                select.SelectedState();
            else // mark player inActive
                select.DeselectedState();                        
        }
        
        public void OnDestroy()
        {
        }

        private void HandleCellEvent(DynamicTableCell cell)
        {
            // Events whose cell is not the watched game object are ignored.
            if (!tableGiftCell.Equals(cell.gameObject))
                return;
            UpdateFromDictionary(cell.CellData);
        }
    }
}
