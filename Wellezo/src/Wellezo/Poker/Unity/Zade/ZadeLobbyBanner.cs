/*
 * A lobby banner for one ad. Opening its link first credits the ad quest action when quests are
 * available, then dismisses the banner, reports the rollover to the Zade feature and sends a
 * tracking event with the ad's click URL, banner id and source app. DismissMe reports the
 * dismissal to the feature only once, guarded by hasDismissed.
 */
using Zap;

using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Framework.ZTrack.Runtime.Payloads;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Features.Zade;
using Wellezo.Poker.Features.Zade.Model;
using Wellezo.Poker.Features.Quests;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Auth;
using Wellezo.Casino;

namespace Wellezo.Poker.Unity.Zade
{
    public partial class ZadeLobbyBanner : OneImageBanner
    {
        public Ad currentAd;

        public void OpenImageURL()
        {
            QuestFeature quest = CasinoApp.Instance.features.GetFeature<QuestFeature>();
            if (quest != null && quest.HasAvailableQuests())
            {
                quest.CompleteActionForQuest(PokerUser.userData,null , ZadeAdManager.AdQuestEvent, Casino.Utility.CheckableDictionary.EMPTY_DICTIONARY, null);
            }

            DismissMe();
            this.cachedZadeFeature.OnAdRollOver(currentAd);            
            SendZTrack(Zybit.ZadeBannerInterstitial.k_zadeGenus);
        }

        public override void DismissOnTimer()
        {
        }

        public void DismissMe()
        {
            if (!hasDismissed)
            {
                cachedZadeFeature.OnLobbyBannerDismissed(currentAd);
                hasDismissed = true;
            }

            // Set on every call, even when the dismissal was already reported.
            animClosingDone = true;

            
        }

        public void SendZTrack(string genus)
        {
            ZadeAdZTrackData zTrackData = currentAd.ZTrackData;
            
            ReplaceAdURLManager replaceAdURLManager = new ReplaceAdURLManager();
            // The click-track URL is filled in for the main player and user id, and the result in
            // replaceAdURLManager.url is what gets tracked.
            replaceAdURLManager.ReplaceAdURL(currentAd.ClickTrackURL, PokerUser.mainPlayer, PokerUser.userData.uid);

            string loomVersion = zTrackData.SourceApp;
            string bannerId = zTrackData.TargetID;
            
            new GenericPayload(new ZTrackCustomData(new System.Collections.Generic.Dictionary<string, string>
            {
                { "url", replaceAdURLManager.url },
                { "bid", bannerId },
                { "loom", loomVersion }
            }), genus).Track();


        }
    }
}
