///----------------------------------------------------
/// File: GameSpeedSelector.cs
/// Date: 03-25-2013
/// 
/// Slider UI behavior implementation for Poker table speed
///----------------------------------------------------

using UnityEngine;
using Wellezo.Poker.Lobby;

namespace Wellezo.Poker.UI.Popups
{
    public class GameSpeedSelector : Wellezo.Casino.Unity.Behavior
    {
        /// <summary>
        /// The two ends of the slider map to the two speeds: 0 is fast and 1 is normal.
        /// </summary>
        public const float FastSpeedSliderValue = 0f;
        public const float NormalSpeedSliderValue = 1f;

        /// <summary>
        /// Localization keys for the speed label, the same keys HoldemTableSelectorPopup defines.
        /// </summary>
        public const string FastGameLabel = "tableSelect.fastLabel";
        public const string NormalGameLabel = "tableSelect.normalLabel";

        public UISlider speedSlider;
        public UILabel  speedLabel;

        private void Start()
        {
        }

        /// <summary>
        /// Takes a speed from TableSelectorConfig.GameSpeed.
        /// </summary>
        public void SetSpeed(TableSelectorConfig.GameSpeed speed)
        {
        }

        private void UpdateUI()
        {
        }
    }
}
