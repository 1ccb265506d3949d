/*
 * Popup presenting leagues rewards on two tabs, sweepstakes at index 0 and in-game at index 1.
 * When the leagues feature loads, it shows lastRequestedTier unless that is -1 and registers
 * DisplayTier with the feature's tier data loaded event. DisplayTier and SubTierTabDisplayed both
 * scroll the tab table, show one of the two reward roots, rebuild the in-game prize list and
 * refill the fine print label from the same asset bundle file. RewardsTabPressed only logs a click
 * stat.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Framework.Lib.Tracking;
using Wellezo.Poker.Features.Leagues;
using Wellezo.Poker.Unity.Leagues.EndOfSeason;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Leagues.Ftue
{
    public class RewardsPopup : Popup
    {
        private const string TitleLocKey             = "leagues.rewardspopup.title";
        private const string SweepstakesSubtitleLocKey = "leagues.rewardspopup.sweepsSubtitle";
        private const string TierSubtitleLocKey       = "leagues.rewardspopup.tierSubtitle";
        private const int    SweepstakesTier                = 0;

        public RewardsDataSource   inGameDataSource;
        public DynamicTableView     tabsTableView;
        public GameObject            inGameRewardsRoot;
        public GameObject            sweepstakesRewardsRoot;
        public UILabel                finePrintLabel;

        private bool isLeaguesFeatureLoaded;

        private int                  lastRequestedTier;


        public override void Start()
        {
            base.Start();

            CasinoApp.Instance.features.Request(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);
        }

        public void DisplayTier(int tierToDisplay)
        {
          const int InGameTabIndex = 1;

            FindTextMeshWithKey(TitleLocKey, "title");
            // The in-game source is switched to InGamePrize before the tab change rebuilds its
            // list.
            inGameDataSource.rewardType = RewardsDataSource.RewardType.InGamePrize;
            tabsTableView.ScrollToTab(InGameTabIndex);
            // Calling OnTabSelected directly makes the roots and fine print match the tab just
            // scrolled to.
            OnTabSelected(new HashSet<int>{ InGameTabIndex });
        }

        private void OnLeaguesFeatureInitialized(Feature genericFeature, string name, bool successful)
        {
            CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(LeaguesFeature.PrefabName, OnLeaguesFeatureInitialized);

            isLeaguesFeatureLoaded = true;

            // -1 marks that no tier has been requested; any other value is shown as soon as the
            // feature is ready.
            if (lastRequestedTier != -1)
            {
                DisplayTier(lastRequestedTier);
            }

            LeaguesFeature leaguesFeature = genericFeature as LeaguesFeature;
            if (leaguesFeature != null)
            {
                // Only a loaded LeaguesFeature gets this registration; the tier display above
                // happens even without one.
                leaguesFeature.OnLeaguesTierDataLoaded.For(DisplayTier);
            }
        }

        /// <summary>
        /// With several indices the last one enumerated decides which root stays active, and a
        /// HashSet gives no guaranteed order.
        /// </summary>
        private void OnTabSelected(HashSet<int> cellIndices)
        {
            foreach(int cellIndex in cellIndices)
            {
                // Index 0 is the sweepstakes tab; every other index shows the in-game rewards.
                bool sweepsTabSelected = cellIndex == SweepstakesTier;
                inGameRewardsRoot.SetActive(!sweepsTabSelected);
                sweepstakesRewardsRoot.SetActive(sweepsTabSelected);

              const string redlineFileName = "LeaguesTiers//lpq_finepring_lockedtab";
                inGameDataSource.UpdateAvailablePrizes();
                finePrintLabel.ReplaceTokensFromAssetBundle(redlineFileName);
            }
        }

        /// <summary>
        /// Maps a tier to a tab: 0 goes to the sweepstakes tab and any other value to the in-game
        /// tab, so tier 3 scrolls to tab 1 and shows the in-game root.
        /// </summary>
        public void SubTierTabDisplayed(int tier)
        {
            const int SweepstakesTab = 0;
            const int InGameTab = 1;

            bool sweepsTabSelected = tier == SweepstakesTab;
            int tabIndex = sweepsTabSelected ? SweepstakesTab : InGameTab;

            tabsTableView.ScrollToTab(tabIndex);

            inGameRewardsRoot.SetActive(!sweepsTabSelected);
            sweepstakesRewardsRoot.SetActive(sweepsTabSelected);
          const string finePrintFileName = "LeaguesTiers//lpq_finepring_lockedtab";
            inGameDataSource.UpdateAvailablePrizes();
            finePrintLabel.ReplaceTokensFromAssetBundle(finePrintFileName);
        }

        /// <summary>
        /// Index 0 logs the sweepstakes genus, every other index the tier genus.
        /// </summary>
        public void RewardsTabPressed(int index)
        {
            if (index == SweepstakesTier)
            {
                TrackRewardsStat(StatsConfigUnity.RewardsInformationClass, StatsConfigUnity.RewardsRewardsInformationSweepsGenus);
            }
            else
            {
                TrackRewardsStat(StatsConfigUnity.RewardsInformationClass, StatsConfigUnity.RewardsRewardsInformationTierGenus);
            }
        }

        private void TrackRewardsStat(string className, string genus)
        {
            // The counter name joins LeaguesBoard, the kingdom and the class name with
            // NimbleDelimiter.
            StatsManager.Instance.LogCount(
                counterName:  StatsConfigUnity.LeaguesBoard + StatsConfigUnity.NimbleDelimiter + StatsConfigUnity.RewardsInformationKingdom + StatsConfigUnity.NimbleDelimiter + className,
                kingdom:      StatsConfigUnity.RewardsInformationKingdom,
                phylum:       StatsConfigUnity.HudButtonTapPhylum,
                klass:        className,
                family:       StatsConfigUnity.ClickFamily,
                genus:        genus);
        }
    }
}
