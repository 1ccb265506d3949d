using UnityEngine;

using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.Unity.Table
{
    /// <summary>
    /// The popup or banner at the end of a tournament: the place the player finished in, the chips won and the
    /// experience earned.
    /// </summary>
    public class TournamentOverPopup : Popup
    {
        public UILabel subTitleLabel;
        public UILabel chipsWonLabel;
        public UILabel experienceLabel;
        public GameObject rankTopPlate;

        public Color SemitransparentModalColor = new Color(0f, 0f, 0f, 0.5f);

        /// <summary>
        /// Seconds the banner stays.
        /// </summary>
        public int BannerTimeout = 5;

        /// <summary>
        /// Takes the rank plate off the top: the banner shows the rank in its own text.
        /// </summary>
        public void CleanRankToplPlateWithBanner()
        {
            if (rankTopPlate != null)
            {
                rankTopPlate.SetActive(false);
            }
        }

        public void PopulateAllFields(string chipsWon, string experienceEarned)
        {
            SetText(chipsWonLabel, chipsWon);
            PopulateExperienceField(experienceEarned);
        }

        public void PopulateExperienceField(string experienceEarned)
        {
            SetText(experienceLabel, experienceEarned);
        }

        public void SetTitleLabel(string text)
        {
            SetText(titleLabel, text);
        }

        public void SetSubTitleLabel(string text)
        {
            SetText(subTitleLabel, text);
        }

        public void AnimateIn()
        {
            Display();
        }

        private static void SetText(UILabel label, string text)
        {
            if (label != null)
            {
                label.text = text;
            }
        }
    }
}
