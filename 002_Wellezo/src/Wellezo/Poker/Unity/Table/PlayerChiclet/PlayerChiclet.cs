using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;
using Wellezo.Poker.UI.Screens;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    /// <summary>
    /// A script that controls the movement, stats display, and hole card display of the player chiclet.
    /// </summary>
    public class PlayerChiclet : SeatNumberListener
    {
        public PlayMakerFSM fsm;
        public AnimatedCurrencyLabel chipsLabel;

        public float largeChicletScale;
        public float normalChicletScale;
        public float foldedChicletFade;
        public float normalChicletFade;
        public float currentChicletFade;
        public float chicletGiftXOffset;

        public WinAnimationsConfig winAnimationsConfig;

        public SeatNumberListener[] childListeners;
        private PlayerChicletGift gift;
        private SeatManager seatManager;
        private int seatNumber;
        private WinAnimationProcessor winAnimationProcessor;

        [SerializeField]
        private FadeableWidgetGroup fadeableWidgetGroup;
        [SerializeField]
        private float unreachableProtectEnabledFadeAmount = 1.0f;
        [SerializeField]
        private InnerPlayerChiclet innerPlayerChiclet;

        private bool isUnderUnreachableProtect = false;

        #region private fields set in inspector

        public List<PrefabLoaderDependency> fadeAnimationLoaders;

        #endregion

        private List<PlayerChicletFadeAnimation> fadeAnimations;

        public PlayerChiclet()
        {
        }

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        public override void SetSeatManager(SeatManager manager)
        {
        }

        /// <summary>
        /// Sets seat number for this listener and any child listeners it has
        /// Seat number is the seat number from right to left starting at 1
        /// Negative seat numbers indicate the seat is not set
        /// </summary>
        /// <param name="seatNumber">Seat number for the listener</param>
        public override void SetSeatNumber(int seatNumber)
        {
        }

        private void OnPlayerChicletFadeAnimationLoaded(GameObject instance)
        {
        }

        private void SetPlayerChicletGiftLocation()
        {
        }

        public void OnUsersTurn()
        {
        }

        public void OnWinningHand(WinAnimationProcessor.WinAnimationType winAnimationType)
        {
        }

        private void onSelectIntEvent(string eventName, string varName, int val, CheckableDictionary data)
        {
        }

        private void OnGameEvent(string command, CheckableDictionary data)
        {
        }

        private void HandleDefaultWinnerShown(CheckableDictionary data)
        {
        }

        private void HandleWinnersShown(CheckableDictionary data)
        {
        }

        private void HandleNewHandDealt(CheckableDictionary data)
        {
        }

        private void OnUserSeatChanged(int seat)
        {
        }

        private void UpdateChipsLabel()
        {
        }

        private void UpdateChipsLabel(long amount)
        {
        }

        public void FadeInChiclet()
        {
        }

        public void FadeOutChiclet()
        {
        }

        public void SetIsUnderUnreachableProtect(bool isUnderUnreachableProtect)
        {
        }

        private void FadeChiclet(bool fadeOut, float scale)
        {
        }

        private void FadeWidgets(float fadeAmount)
        {
        }

        private void NotifyFsmsMainPlayerChicletReady()
        {
        }
    }
}
