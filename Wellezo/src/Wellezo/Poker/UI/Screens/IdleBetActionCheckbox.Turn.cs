using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// The box ticked before the user's turn (check or fold, call any, ...): when the turn comes to the user, the
    /// ticked action is taken and the box is cleared for the next turn.
    /// </summary>
    public partial class IdleBetActionCheckbox
    {
        private void OnEnable()
        {
            TableState.PlayerWithActionUpdated += OnPlayerWithAction;
        }

        private void OnDisable()
        {
            TableState.PlayerWithActionUpdated -= OnPlayerWithAction;
        }

        private void OnPlayerWithAction(PlayerData playerWithAction, float secondsLeftInTurn)
        {
            PokerTableModel table = PokerTableFeature.CurrentTable;
            if (playerWithAction == null || table == null || playerWithAction.seatNumber != table.userSeat)
            {
                return;
            }
            if (checkBox != null && checkBox.value)
            {
                betAction.ExecuteAction();
            }
            OnTurnChanged(playerWithAction);
        }

        private void SetToggle(bool value)
        {
            if (checkBox != null)
            {
                checkBox.value = value;
            }
        }
    }
}
