using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;

namespace Wellezo.Poker.Features.TableGifts
{
    /// <summary>
    /// The table side of the gifts: the names a gift message shows, taken from the table the user sits at,
    /// and the dealer-chat line for a bought gift. The gifts come over the SmartFox session, so there is no
    /// Ajax request.
    /// </summary>
    public partial class TableGiftFeature
    {
        public class TableModel
        {
            /// <summary>
            /// The user's own name at the table.
            /// </summary>
            public string Username
            {
                get
                {
                    PokerTableModel table = Table;
                    PlayerData me = table == null ? null : table.GetPlayerAtSeat(table.userSeat);
                    return me == null ? string.Empty : me.name;
                }
            }

            /// <summary>
            /// The name of the player at the seat, as a link to that player.
            /// </summary>
            public string GetUsernameWithLink(int seat)
            {
                PokerTableModel table = Table;
                PlayerData player = table == null ? null : table.GetPlayerAtSeat(seat);
                return player == null ? string.Empty : "[url=" + player.zid + "]" + player.name + "[/url]";
            }

            private static PokerTableModel Table
            {
                get
                {
                    PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
                    return feature == null || feature.tableStateMachine == null ? null : feature.tableStateMachine.table;
                }
            }
        }

        public class GiftStringTable
        {
            /// <summary>
            /// The dealer line for a bought gift: the user bought it (for someone, or for self), someone bought it
            /// for the user, or for others.
            /// </summary>
            public string HandleGiftMessage(int giftId, string fromUsername, string toUsername)
            {
                string key;
                if (string.IsNullOrEmpty(fromUsername) && string.IsNullOrEmpty(toUsername))
                {
                    key = SomeoneBoughtSomeoneGiftKey;
                }
                else if (toUsername.StartsWith("[url="))
                {
                    key = BuySomeoneGiftKey;
                }
                else
                {
                    key = SomeoneBoughtYouGiftKey;
                }
                return LocalizationService.GetWithParams(key, fromUsername, toUsername, giftId);
            }
        }

        public readonly TableModel Model = new TableModel();

        public readonly GiftStringTable StringTable = new GiftStringTable();

        protected override void Init()
        {
            this.gifts = new Dictionary<int, GiftInfo>();
            this.categories = new Dictionary<int, CategoryInfo>();
            this.giftPriceInfoResponses = new Dictionary<int, bool>();
            this.giftPrices = new Dictionary<int, Wellezo.Casino.Platform.SmartFox.Packets.Response.GiftPriceInfo>();
            this.giftPriceCategories = new Dictionary<int, Wellezo.Casino.Platform.SmartFox.Packets.Response.GiftPriceCategoryInfo>();
            SmartfoxConnectionManager.Instance.newActiveSession += this.OnActiveSessionChanged;
            Wellezo.Casino.Common.GlobalServices.Instance.AddGameEvent(SendGiftsEventName, this.OnSendGifts);
            this.OnActiveSessionChanged(null, SmartfoxConnectionManager.Instance.activeSession);
            this.FinishInitialization(true);
        }

        /// <summary>
        /// A session that is set active gets the gift login; none is set when the active one is released.
        /// </summary>
        private void OnActiveSessionChanged(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (newSession != null)
            {
                this.OnNewSmartfoxSession(oldSession, newSession);
            }
        }

        protected override AjaxRequest GetRequest()
        {
            return null;
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return true;
        }

        /// <summary>
        /// Asks the new session for the gift catalogue.
        /// </summary>
        private void SendTableGiftLoginRequest(SmartfoxSession session)
        {
            session.SendMessage(new GetGiftInfo());
        }
    }
}
