using System.Collections.Generic;
using System.Globalization;
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.SitNGo
{
    public partial class SitNGoFeature
    {
        /// <summary>
        /// Whether the table selector shows the player's own stakes rather than the lobby's default ones.
        /// </summary>
        public bool UsePrivateConfig { get; set; }

        /// <summary>
        /// The share of each paid place, first place first, in percent of all the seats' fees: the lever
        /// FirstPrizeLeverName as "50,30,20"; empty when the lever gives none.
        /// </summary>
        public List<float> prizeDistribution
        {
            get
            {
                List<float> shares = new List<float>();
                string lever = this.zoomFeature.GetGameConfigVariable(FirstPrizeLeverName);
                float share;
                foreach (string part in (lever ?? string.Empty).Split(','))
                {
                    if (float.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out share))
                    {
                        shares.Add(share);
                    }
                }
                return shares;
            }
        }

        /// <summary>
        /// The prize of the place (1 is first) at the feature's fee and player count.
        /// </summary>
        public long PrizeOfPlace(int place)
        {
            List<float> shares = this.prizeDistribution;
            return place <= shares.Count ? (long)(this.tournamentFee * this.playerCount * shares[place - 1] / 100f) : 0;
        }

        /// <summary>
        /// The feature's destinations (find a tournament, the table selector, a failed find) are the lobby's once
        /// it is loaded, and its stakes are the player's (the lobby card shows them).
        /// </summary>
        protected override void Init()
        {
            this.AddSitNGoDestinations();
            this.LoadPreferences();
            base.Init();
        }
    }
}
