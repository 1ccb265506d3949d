/*
 * Describes one betting action and carries it out at the user's table through PokerTableFeature.
 * Buttons and checkboxes hold a BetAction, set raiseAmount where needed and call ExecuteAction.
 * ExecuteAction does nothing until the table feature and its state machine exist.
 */
using Wellezo.Casino;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.UI.Screens
{
    [System.Serializable]
    public class BetAction
    {
        public enum Action
        {
            /// <summary>
            /// The values are fixed because Unity stores serialized enum fields as numbers;
            /// renumbering would change what saved buttons do.
            /// </summary>
            Fold = 0,
            CheckOrFold = 1,
            Check = 2,
            Call = 3,
            Bet = 4,
            Raise = 5,
            CallAny = 6,
            AllIn = 7,
            Confirm = 8,
            JumpFold = 9,
            CheckOrJump = 10,
            JumpNow = 11
        }

        public Action action;

        /// <summary>
        /// Only raise-type actions read this; the others ignore it.
        /// </summary>
        public long raiseAmount { get; set; }

        /// <summary>
        /// Takes the action at the user's table: a fold, a check or call, a raise of raiseAmount, an all-in raise of the
        /// most the table allows, or a jump fold; "check or" actions check when there is nothing to call.
        /// </summary>
        public void ExecuteAction()
        {
            PokerTableFeature table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
            if (table == null || table.tableStateMachine == null)
            {
                return;
            }
            // Checked once before the switch: nothing to call means a check is possible.
            bool canCheck = table.tableStateMachine.table.callAmount == 0;
            switch (this.action)
            {
                case Action.Fold:
                    table.Fold();
                    break;
                case Action.Check:
                case Action.Call:
                case Action.CallAny:
                    table.CallOrCheck();
                    break;
                case Action.Bet:
                case Action.Raise:
                case Action.Confirm:
                    table.Raise(this.raiseAmount);
                    break;
                case Action.AllIn:
                    // All-in raises by the table's maximumRaise, whatever raiseAmount holds.
                    table.Raise(table.tableStateMachine.table.maximumRaise);
                    break;
                case Action.CheckOrFold:
                case Action.CheckOrJump:
                    // E.g. with callAmount 0 both actions check; with callAmount 50, CheckOrFold
                    // folds and CheckOrJump jump-folds.
                    if (canCheck)
                    {
                        table.CallOrCheck();
                    }
                    else if (this.action == Action.CheckOrFold)
                    {
                        table.Fold();
                    }
                    else
                    {
                        table.JumpFold();
                    }
                    break;
                case Action.JumpFold:
                case Action.JumpNow:
                    table.JumpFold();
                    break;
            }
        }
    }
}
