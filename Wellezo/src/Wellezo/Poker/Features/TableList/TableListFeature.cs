/*
 * Fetches the table list through an EP request and keeps its payload. Initialization succeeds only
 * when the payload has at least one entry; an empty payload is reported as a failure and leaves
 * TableList unchanged.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.TableList
{
    [CasinoFeature(Name)]
    public class TableListFeature : EPRequestFeature
    {
        public const string Name = "feature.UnifiedClient.TableList";
        public const string PlayerCountKey = "size";
        public const string BuyInKey = "buyIn";
        public const string SmallBlindKey = "smBlind";
        public const string BigBlindKey = "bgBlind";
        public const string TournamentFeeKey = "fee";

        private CheckableDictionary tableList;

        public CheckableDictionary TableList
        {
            get { return this.tableList; }
            private set { this.tableList = value; }
        }

        protected override EPRequest GetRequest()
        {
            return new GetTableListRequest();
        }

        protected override bool ValidateResponse(EPResponse response)
        {
            return response.payload.Count > 0;
        }

        /// <summary>
        /// Keeps the list: for each kind of table, the stakes it is played at.
        /// </summary>
        protected override void HandleSuccess(EPResponse response)
        {
            // TableList is set before FinishInitialization, so code that runs on completion can
            // read it.
            this.TableList = response.payload;
            this.FinishInitialization(true);
        }

        protected override void HandleFailure(EPResponse response)
        {
            this.FinishInitialization(false);
        }
    }
}
