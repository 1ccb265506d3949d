/*
 * Shows a seated player's name and level on this chiclet's labels. BaseChicletStats.DisplayStats
 * finds the player at a seat and calls UpdateStats only when one is found, so the override here
 * just copies player data into whichever labels are assigned.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Player;
namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class InnerPlayerChicletStats : BaseChicletStats
    {
        private int seatNumber;

        public UILabel levelLabel;
        public UILabel nameLabel;
        public UILabel tierLabel;
        public GameObject basePlayerStats;
        public GameObject leaguesStats;
        public UISprite tierSprite = null;

        private string badgeSpriteName;
        private string badgeAtlasName;
        private GameObject badgeAtlasPrefab;

        public InnerPlayerChicletStats()
        {
            // -1 marks the seat as not set, matching DisplayStats, which looks up no player for
            // seat numbers below 1.
            seatNumber = -1;
        }

        #region Public Methods
        private void Awake()
        {
        }

        public void OnDestroy()
        {
        }
        #endregion

        private void LeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
        {
        }

        private void LeaguesTierAtlasLoaded(GameObject prefab)
        {
        }

        /// <summary>
        /// DisplayStats calls this only with a non-null player, so player is not checked here; each
        /// label that is not assigned is skipped rather than throwing.
        /// </summary>
        protected override void UpdateStats(PlayerData player)
        {
            if (this.nameLabel != null)
            {
                this.nameLabel.text = player.name;
            }
            if (this.levelLabel != null)
            {
                this.levelLabel.text = player.level.ToString();
            }
        }

        private void ShowStats(bool showLeagues)
        {
        }
    }
}
