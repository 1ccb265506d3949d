/*
 * Holds the state for one chip of the bet slider's stack: its index, sprite, jitter, resting and
 * falling positions and speed, and the stacker it belongs to.
 */
using Wellezo.Casino.Unity;
using RaiseSliderChipStacker = BetSlider;

namespace Wellezo.Poker.UI.Screens
{
    public class BetSliderChipFallAnimator : Behavior
    {
        /// <summary>
        /// Static, so one drop index is shared by every chip animator.
        /// </summary>
        public static int staticChipDropIndex;

        public float myJitter;
        public RaiseSliderChipStacker myStacker;
        public UISprite myChipSprite;

        private int myIndex;
        private bool isResting;
        private bool isFalling;
        private float myRestingPosition;
        private float myFallingPosition;
        private float mFallingDistance;
        private float myFallingSpeed;
        private float myScreenWidth;
        private float myOnScreenPosition;

        /// <summary>
        /// Write-only; it stores into mFallingDistance.
        /// </summary>
        private float myFallingDistance
        {
            set
            {
                mFallingDistance = value;
            }
        }

        public void InitChip(int index, UISprite chipSprite)
        {
        }

        private void Update()
        {
        }

        public void OnSliderUpdated(SliderEventArgs eventArgs)
        {
        }

        private void DropChip()
        {
        }

        private void ShowChip()
        {
        }

        private void HideChip()
        {
        }

        public void OnDisable()
        {
        }

        private void Falling()
        {
        }
    }
}
