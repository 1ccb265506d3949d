/*
 * Buy-in amount picker that combines a fine-tunable slider prefab with the table feature's buy-in
 * limits. The slider is set up only when both the prefab instance and the table feature have
 * arrived. Every change is saved as the last buy-in amount, which Awake reads back next time, and
 * is published through BuyInAmountChanged.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.ObserverClient;
using Wellezo.Casino.Unity;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Table;
using UnityEngine;
using Wellezo.Casino;

namespace Wellezo.Poker.UI
{
    public class BuyInSlider : Behavior
    {
        [TooltipAttribute("Prefab Loader that should load the Fine Tunable Slider and nothing else")]
        public PrefabLoaderDependency tunableSliderLoader;

        public delegate void NewBuyInAmountHandler(long newBuyInAmount);
        public event NewBuyInAmountHandler BuyInAmountChanged;

        private FineTunableSlider buyInSlider;
        private PokerTableFeature tableFeature;

        private long minValue;
        private long maxValue;
        private long stepValue;

        private void Awake()
        {
            long buyInAmount;
            
            // A missing or non-numeric saved amount falls back to 0, which the range check in
            // OnTableFeatureLoaded then raises to the minimum.
            if (long.TryParse(SharedSettings.Instance.LastBuyInAmount, out buyInAmount))
            {
                this.stepValue = buyInAmount;
            }
            else
            {
                this.stepValue = 0;
            }

            if (this.tunableSliderLoader != null)
            {
                this.tunableSliderLoader.PrefabCreated += this.PrefabLoaded;
            }
            CasinoApp.Instance.features.Request(PokerTableFeature.Name, this.OnTableFeatureLoaded);
        }

        private void OnDestroy()
        {
            if (this.buyInSlider != null)
            {
                EventDelegate.Remove(this.buyInSlider.onChange, this.SliderChanged);
            }

            // Each slider unloads the PokerTable feature when destroyed, but only while an
            // application shell exists.
            if (CasinoApp.Instance != null)
            {
                CasinoApp.Instance.features.ResetFeature(PokerTableFeature.Name);
            }
        }

        private void OnTableFeatureLoaded(Feature feature, string name, bool successful)
        {
            tableFeature = feature as PokerTableFeature;
            if (tableFeature != null)
            {
                minValue = tableFeature.tableStateMachine.table.config.minimumBuyIn;
                maxValue = tableFeature.tableStateMachine.table.config.maximumBuyIn;
                // The remembered amount is reset to the minimum when it lies outside the table's
                // limits. Example: a saved 500 with limits 1000 to 20000 becomes 1000, while a
                // saved 5000 is kept.
                if (this.stepValue < minValue || this.stepValue > maxValue)
                {
                    this.stepValue = minValue;
                }

                // If the slider prefab has not arrived yet, initialization waits for PrefabLoaded.
                if (this.buyInSlider != null)
                {
                    this.FinishInitialization();
                }
            }
        }

        private void PrefabLoaded(GameObject instance)
        {
            if (instance != null)
            {
                this.buyInSlider = instance.GetComponent<FineTunableSlider>();
                // If the table feature has not loaded yet, initialization waits for
                // OnTableFeatureLoaded.
                if (this.tableFeature != null)
                {
                    this.FinishInitialization();
                }
            }
        }

        private void FinishInitialization()
        {
            this.buyInSlider.Initialize(this.stepValue, this.minValue, this.maxValue);
            EventDelegate.Add(this.buyInSlider.onChange, this.SliderChanged);
            // Called once directly, so the starting value is saved and announced before any user
            // input.
            this.SliderChanged();
        }

        private void SliderChanged()
        {
            SharedSettings.Instance.LastBuyInAmount = this.buyInSlider.amount.ToString();

            if(BuyInAmountChanged != null)
            {
                BuyInAmountChanged(this.buyInSlider.amount);
            }
        }
    }
}
