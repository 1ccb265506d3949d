using Wellezo.Poker;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Unity.Table;
using Wellezo.Poker.UI.Popups;
using Wellezo.Casino.Unity.UI.Popups;
using PokerGameManager = Wellezo.Poker.Table.PokerTableFeature;
using PokerChatPopup = Wellezo.Poker.UI.Screens.ChatWindowButton;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("HoldemScreen")]
    public class HoldemScreen : CasinoScreen
    {
        public const string Name = "HoldemScreen";
        public const string CompiledScreenNameFormat = "{0}DHoldemScreen";

        private SeatManager seatManager;

        private void Start()
        {
            // Perform this by code rather than via the prefab
            seatManager = gameObject.AddComponent<SeatManager>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The table that was open could have locked the undo action.  Since we're
            // changing screens, unlock it (make the next table unlock it when it opens).
            Service.Get<PokerGameManager>().UnlockUndo();
        }

        public void OnEnable()
        {
            // Hack for the default tog screen prefab. Seriously this should be reconciled
            if (SceneManager.CurrentActualSceneName == "SoundsychairTexasHoldemScreen")
            {
                PokerChatPopup.ReopenChatWindow();
            }
        }
    }
}
