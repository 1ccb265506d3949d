namespace Wellezo.Poker.UI.Screens
{
    [System.Serializable]
    public class BetAction
    {
        public enum Action
        {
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

        public long raiseAmount { get; set; }

        public void ExecuteAction()
        {
        }
    }
}
