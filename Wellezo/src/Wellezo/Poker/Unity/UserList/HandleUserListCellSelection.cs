/*
 * Colors a user-list cell's background by its selection state. On the cell's selected and
 * deselected events, it hides the background for an unselected cell, shows it green when selected
 * and red in the Max state. Awake needs a DynamicTableCell on the same GameObject.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Poker.Unity.UserList
{
    internal class HandleUserListCellSelection : Behavior
    {
        [SerializeField] private GameObject background;

        private DynamicTableCellSelection select;
        private UISprite sprite;

        public void Awake()
        {
            // listen to select event
            DynamicTableCell cell = GetComponent<DynamicTableCell>();
            cell.CellSelectedEvent += HandleCellEvent;
            cell.CellDeselectedEvent += HandleCellEvent;
        } 

        public void OnDestroy()
        {
        }

        private void HandleCellEvent(DynamicTableCell cell)
        {
            // A cell without selection data is left as it is.
            if(cell.CellSelection == null) return;

            select = cell.CellSelection;
            switch (select.CurrentState)
            {
                case DynamicTableCellSelection.State.Unselected:
                    background.SetActive(false);
                    break;
                case DynamicTableCellSelection.State.Selected:
                    background.SetActive(true);
                    background.GetComponent<UISprite>().color = Color.green;
                    break;
                // Any state other than these three leaves the background unchanged.
                case DynamicTableCellSelection.State.Max:
                    background.SetActive(true);
                    background.GetComponent<UISprite>().color = Color.red;
                    break;
            }
        }
    }
}
