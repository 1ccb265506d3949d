/*
 * Keeps table-gift pricing in step with the Smartfox server. Each new session gets a table-gift
 * login and handlers for gift prices and gift info; RequestGiftPrices asks for a recipient's
 * prices in a category and marks that recipient as waiting, and OnGiftPrices stores the price and
 * category data that arrive. The feature's Ajax replies are accepted without any action, and
 * Dispose unhooks the session and send-gifts listeners.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Platform.SmartFox.Packets.Definitions;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Poker;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Features.TableGifts
{
    [CasinoFeature(Name)]
    public partial class TableGiftFeature : AjaxFeature
    {
        public const string Name = "TableGiftFeature";

        public const string Channel = "TableGifts";

        public const string BuySelfGiftKey = "dealerchatV2.buyselfgift";

        public const string BuySomeoneGiftKey = "dealerchatV2.buysomeonegift";

        public const string SomeoneBoughtYouGiftKey = "dealerchatV2.someonebuyyougift";

        public const string SomeoneBoughtSelfGiftKey = "dealerchatV2.someonebuyselfgift";

        public const string SomeoneBoughtSomeoneGiftKey = "dealerchatV2.someonebuysomeonegift";
        private const string ActiveCategoryLever = "feature.UnifiedClient.activeTableGiftsCategories";

        public static string TableGiftCacheStrategyName;
        public bool giftsInitialized;
        private int[] giftCategories;
        private Dictionary<int, GiftInfo> gifts;
        private Dictionary<int, CategoryInfo> categories;
        /// <summary>
        /// Keyed by recipient zid as an int: false from RequestGiftPrices until a matching price
        /// reply sets it to true.
        /// </summary>
        private Dictionary<int, bool> giftPriceInfoResponses;
        private Dictionary<int, GiftPriceInfo> giftPrices;
        private Dictionary<int, GiftPriceCategoryInfo> giftPriceCategories;

        protected override void Dispose(bool disposing)
        {
            SmartfoxConnectionManager.Instance.newActiveSession -= this.OnActiveSessionChanged;
            Wellezo.Casino.Common.GlobalServices.Instance.RemoveGameEvent(SendGiftsEventName, this.OnSendGifts);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
        }

        /// <summary>
        /// A null or empty toZid sends the request without marking anyone as waiting. A non-numeric
        /// zid makes int.Parse throw FormatException before anything is sent, and one beyond the
        /// int range throws OverflowException.
        /// </summary>
        public void RequestGiftPrices(string toZid, int categoryId)
        {
            SmartfoxSession session = SmartfoxConnectionManager.Instance.activeSession;
            if (!string.IsNullOrEmpty(toZid))
            {
                this.giftPriceInfoResponses[int.Parse(toZid)] = false;
            }
            GetGiftPrices packet = new GetGiftPrices { categoryId = categoryId, toZid = toZid };
            session.SendMessage(packet);
        }

        /// <summary>
        /// Only OK replies are stored. A price with uid 0 or a category with id 0 is ignored, one
        /// reply may carry both, and a later reply for the same uid or id overwrites the earlier
        /// one.
        /// </summary>
        public void OnGiftPrices(string commandKey, ISmartFoxPacket packet)
        {
            GiftPrices response = packet as GiftPrices;
            if (response != null)
            {
                if ((response.ErrorCode == SmartFoxErrorCode.Ok) && (response.Price.uid != 0))
                {
                    this.giftPriceInfoResponses[response.Price.uid] = true;
                    this.giftPrices[response.Price.uid] = response.Price;
                }
                if ((response.ErrorCode == SmartFoxErrorCode.Ok) && (response.Category.id != 0))
                {
                    this.giftPriceCategories[response.Category.id] = response.Category;
                }
            }
        }

        /// <summary>
        /// The login is sent on the new session before its handlers are added; oldSession is not
        /// used.
        /// </summary>
        private void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            this.SendTableGiftLoginRequest(newSession);
            newSession.AddResponseHandler(GiftPrices.Command, new SmartfoxSession.ResponseHandler(this.OnGiftPrices));
            newSession.AddResponseHandler(Wellezo.Casino.Platform.SmartFox.Packets.Response.GetGiftInfo.Command, this.OnGiftInfo);
        }
    }
}
