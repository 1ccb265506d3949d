/*
 * Shows the tournament result at the table. Awake subscribes to TableState.TournamentOver and
 * OnDestroy unsubscribes. Each event formats the chips won, as a localized amount or null when
 * there are none, and the experience as text or null, then shows the banner popup. The banner's
 * title picks a winning text from the chips and place, its subtitle picks a finish text from the
 * place's last digit, and it then animates in and dismisses on its own timer.
 * CreateFullscreenPopup is a second layout that derives a separate rank before choosing its text.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Table.State;
using Wellezo.Casino;
using LocalizationService = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Poker.Unity.Table
{
    /// <summary>
    /// At the table: when the player's tournament is over, the banner of its place and the chips it won.
    /// </summary>
    public class TournamentOverNotification : Behavior
    {
        public const string PopupName = "TournamentOverPopup";

        public const string CongratsLocalizationKey = "tourney.congratulations";
        /// <summary>
        /// Both are base keys completed in CreateBannerPopup: the reward key takes 1, 2 or 3, and
        /// the plain key takes the last digit or the whole count.
        /// </summary>
        public const string FinishedWithRewardBaseLocalizationKey = "tourney.finishedwithreward.";
        public const string FinishedBaseLocalizationKey = "tourney.finished.";

        public void Awake()
        {
            TableState.TournamentOver += this.ShowTournamentOver;
        }

        public void OnDestroy()
        {
            TableState.TournamentOver -= this.ShowTournamentOver;
        }

        /// <summary>
        /// The players left in the room when the player went out, itself counted, is its place.
        /// </summary>
        public void ShowTournamentOver(int playersLeftInRoom, long chipsWon, long? experienceEarned)
        {
            // chipsWon of 0 or less becomes null, which gives the congratulations title; a missing
            // experience value also passes as null.
            this.CreateBannerPopup(PopupName, playersLeftInRoom, chipsWon > 0 ? LocalizationService.MakeLocalizedMoneyString(chipsWon, false) : null,
                experienceEarned.HasValue ? experienceEarned.Value.ToString() : null);
        }
        
        public void CreateFullscreenPopup(string popupName, int playersLeftInRoom, string chipsWonString, string experienceEarned)
        {
            // Shown with no PopupConfig, unlike the banner.
            ApplicationMonoBehaviour.popupController.Show(popupName, null, delegate (UnityEngine.GameObject popup)
                {
                    TournamentOverPopup popupScript = popup.GetComponent<TournamentOverPopup>();
                    // The rank plate is cleared before any text is set.
                    popupScript.CleanRankToplPlateWithBanner();
                    string chipsWon = "";
                    if (!string.IsNullOrEmpty(chipsWonString))
                    {
                        int rank;
                        string rankedWinningAmountKey = "tourney.rankedwinning";
                        string winningAmountKey = "tourney.winning";

                        new FlowClickPopUpLogger((int)Wellezo.Poker.Analytics.Zybit.PopupTournamentRewards.ReceivedChipCount, chipsWonString, Wellezo.Poker.Analytics.Zybit.PopupTournamentRewards.Genus).Track();

                        // Worked values: 1 left gives rank 2, 2 gives 4, 3 gives 6, 11 gives 15,
                        // 21 gives 22 and 7 gives 11.
                        if (playersLeftInRoom % 10 == 1 && playersLeftInRoom != 11)
                            rank = playersLeftInRoom + 1;
                        else if (playersLeftInRoom % 10 == 2 && playersLeftInRoom != 12)
                            rank = playersLeftInRoom + 2;
                        else if (playersLeftInRoom % 10 == 3 && playersLeftInRoom != 13)
                            rank = playersLeftInRoom + 3;
                        else
                            rank = playersLeftInRoom + 4;


                        // Ranks above 3 get the ranked text with rank and chips, and lower ranks
                        // the plain winning text with chips only; for example, 1 left gives rank 2
                        // and the plain text.
                        if (rank > 3)
                        {
                            // This overload also takes a delegate that clears a loaded popup's
                            // rank plate and sets a UILabel to the same key's text; the returned
                            // string becomes chipsWon.
                            chipsWon = LocalizationService.Get(rankedWinningAmountKey,
                                    delegate (UnityEngine.GameObject loadedPopup, object obj)
                                    {
                                        loadedPopup.GetComponent<TournamentOverPopup>().CleanRankToplPlateWithBanner();
                                        ((UILabel)obj).text = LocalizationService.Get(rankedWinningAmountKey, null, rank, chipsWonString);
                                    }, true, rank, chipsWonString);

                        }
                        else
                        {
                            chipsWon = LocalizationService.Get(winningAmountKey, 
                                    delegate (UnityEngine.GameObject loadedPopup, object obj)
                                    {
                                        loadedPopup.GetComponent<TournamentOverPopup>().CleanRankToplPlateWithBanner();
                                        ((UILabel)obj).text = LocalizationService.Get(winningAmountKey, null, chipsWonString);
                                    }, true, chipsWonString);

                        }
                    }
                    
                    // chipsWon stays an empty string when no chips string was given.
                    popupScript.PopulateAllFields(chipsWon, experienceEarned);
                });
            
        }

        public void CreateBannerPopup(string popupName, int playersLeftInRoom, string chipsWonString, string experienceEarned)
        {
            // Banner setup: removed on dismiss, pinned in place, with a back plate and with no
            // modal effect or blocking layer.
            PopupConfig config = new PopupConfig();
            config.cleanupOnDismiss = true;
            config.showModalEffect = false;
            config.enableBlockLayer = false;
            config.isPositionPinned = true;
            config.ShowBackPlate = true;

            ApplicationMonoBehaviour.popupController.Show(popupName, config, delegate (UnityEngine.GameObject popup)
                {
                    TournamentOverPopup popupScript = popup.GetComponent<TournamentOverPopup>();
                    
                    if (!string.IsNullOrEmpty(chipsWonString))
                    {
                        // Here the players left are used as the rank as they are: 3 or fewer get
                        // the plain winning text, 4 and up the ranked text with the place.
                        int rank = playersLeftInRoom;
                        string rankedWinningAmountKey = "tourney.rankedwinning";
                        string winningAmountKey = "tourney.winning";
                        
                        new FlowClickPopUpLogger((int)Wellezo.Poker.Analytics.Zybit.PopupTournamentRewards.ReceivedChipCount, chipsWonString, Wellezo.Poker.Analytics.Zybit.PopupTournamentRewards.Genus).Track();


                        if (rank > 3)
                        {
                            popupScript.SetTitleLabel(LocalizationService.Get(rankedWinningAmountKey, null, rank, chipsWonString));
                        }
                        else
                        {
                            popupScript.SetTitleLabel(LocalizationService.Get(winningAmountKey, null, chipsWonString));
                        }
                    }
                    else
                    {
                        // Without chips, the title is the congratulations text and a count of "0"
                        // is tracked.
                        popupScript.SetTitleLabel(Casino.Localization.LocalizationService.Get(TournamentOverNotification.CongratsLocalizationKey));
                        new FlowClickPopUpLogger((int)Zybit.PopupTournamentRewards.ReceivedChipCount, "0", Zybit.PopupTournamentRewards.Genus).Track();
                    }

                    popupScript.PopulateExperienceField(experienceEarned);
                    // Places ending in 1, 2 or 3, except 11, 12 and 13, use the reward key with
                    // that digit: 21 gives "tourney.finishedwithreward.1" and 3 gives "...3".
                    if (playersLeftInRoom > 0 && playersLeftInRoom % 10 >= 1 && playersLeftInRoom % 10 <= 3
                        && playersLeftInRoom != 11 && playersLeftInRoom != 12 && playersLeftInRoom != 13)
                    {
                        string localizedSubTitleText = null;
                        switch (playersLeftInRoom % 10)
                        {
                            case 1:
                                localizedSubTitleText = LocalizationService.Get(TournamentOverNotification.FinishedWithRewardBaseLocalizationKey + "1", null, playersLeftInRoom);
                                popupScript.SetSubTitleLabel(localizedSubTitleText);
                                break;
                            case 2:
                                localizedSubTitleText = LocalizationService.Get(TournamentOverNotification.FinishedWithRewardBaseLocalizationKey + "2", null, playersLeftInRoom);
                                popupScript.SetSubTitleLabel(localizedSubTitleText);
                                break;
                            case 3:
                                localizedSubTitleText = LocalizationService.Get(TournamentOverNotification.FinishedWithRewardBaseLocalizationKey + "3", null, playersLeftInRoom);
                                popupScript.SetSubTitleLabel(localizedSubTitleText);
                                break;
                        }
                    }
                    else
                    {
                        int remainder;
                        // The other places use the plain key: a last digit of 0 appends the whole
                        // count (20 gives "tourney.finished.20"), and otherwise the last digit is
                        // appended (7 gives "...7", 12 gives "...2").
                        if (playersLeftInRoom % 10 == 0)
                        {
                            remainder = playersLeftInRoom;
                        }
                        else
                        {
                            remainder = playersLeftInRoom % 10;
                        }

                        popupScript.SetSubTitleLabel(LocalizationService.Get(TournamentOverNotification.FinishedBaseLocalizationKey + remainder, null, playersLeftInRoom));
                    }

                    // With the resident feature present, the controller's modal color is used;
                    // otherwise the popup's own semitransparent color.
                    if (CasinoApp.Instance.features.GetFeature(ResidentFeature.Identifier) != null)
                    {
                        popupScript.SetModalLayerColor(ApplicationMonoBehaviour.popupController.modalLayerColor);
                    }
                    else
                    {
                        popupScript.SetModalLayerColor(popupScript.SemitransparentModalColor);
                    }
                    // The popup animates in only after every label is set, then dismisses after
                    // its own BannerTimeout.
                    popupScript.AnimateIn();
                    popupScript.DismissOnTimer(popupScript.BannerTimeout);
                });
        }
    }
}// namespace
