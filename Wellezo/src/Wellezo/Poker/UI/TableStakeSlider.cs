/*
 * Two loads start in Awake: the prefab loader delivers the slider, and the table list feature
 * delivers the stakes. Each load ends in FinishLoading, which waits for both and then hooks
 * SliderChanged, sets isInitialized and raises OnLoad. After that, UpdatePlayerCount picks one
 * player count's stakes, sizes the slider's steps to them and starts at the first. Each slider
 * change maps the value to a stakes index and raises StakesChanged only when the index moves.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.TableList;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// This class drives the logic behind the table stakes popup.  
    /// If there is an aesthetic change to the popup, this class should not be touched.
    /// The stakes are the table list's entries of the slider's table type, by player count; the slider (the prefab
    /// loader's Fine Tunable Slider) steps through those of the current player count.
    /// </summary>
    public class TableStakeSlider : Behavior 
    {
        private const string StakesSeperator = "/";

        [Tooltip("This Prefab Loader should load a Fine Tunable Slider and nothing else")]
        public PrefabLoaderDependency prefabLoader;
		
        [Tooltip("What type of table this slider is for")]
        public string tableType;
		
        public event NewStakesHandler StakesChanged;
        public event StakeSliderLoaded OnLoad;

        /// <summary>
        /// The stakes index last reported; -1 means none, so the next SliderChanged reports
        /// whatever index it finds.
        /// </summary>
        private int currentTableStakesIndex = -1;

        #region Public reported Variables
        public TableStakesSliderValue currentStakeInfo { get; private set; }
        public int currentPlayerCount { get; private set; }
        public FineTunableSlider slider { get; private set; }
        public Dictionary<int, List<TableStakesSliderValue>> playerCountToTableStakes { get; private set; }
        public List<int> validPlayerCounts { get; private set; }
        public bool isInitialized { get; private set; }
        #endregion

        public int NumberOfSteps {
            set {
                this.slider.NumberOfSteps = value;
            }
        }

        /// <summary>
        /// Writes the slider directly; when onChange calls SliderChanged, only a change of index is
        /// reported.
        /// </summary>
        public float value {
            set {
                this.slider.value = value;
            }
        }

        #region monobehavior methods

        public void Awake() 
        {
            // Stays -1 until UpdatePlayerCount sets a count.
            this.currentPlayerCount = -1;
            if (this.prefabLoader != null)
            {
                this.prefabLoader.PrefabCreated += this.PrefabLoaded;
            }
            CasinoApp.Instance.features.Request<TableListFeature>(TableListFeature.Name, this.TableListLoaded);
        }

        public void OnDestroy() 
        {
            if (this.slider != null)
            {
                // Removes the onChange hook that FinishLoading adds, and only if the slider ever
                // arrived.
                EventDelegate.Remove(this.slider.onChange, this.SliderChanged);
            }
        }

        /// <summary>
        /// Keeps the table list's stakes of the slider's table type by player count.
        /// </summary>
        private void TableListLoaded(Feature feature, string name, bool successful)
        {
            TableListFeature tableList = feature as TableListFeature;
            // A missing feature, a missing list or no entry for tableType leaves tables null. The
            // loop then runs zero times and the maps end empty but not null, so FinishLoading
            // still goes ahead.
            CheckableList tables = tableList == null || tableList.TableList == null ? null : tableList.TableList.GetValueOrDefault<CheckableList>(this.tableType);
            this.playerCountToTableStakes = new Dictionary<int, List<TableStakesSliderValue>>();
            this.validPlayerCounts = new List<int>();
            for (int i = 0; tables != null && i < tables.Count; i++)
            {
                CheckableDictionary stakes = (CheckableDictionary)tables[i];
                int playerCount = stakes.GetValueOrDefault<int>(TableListFeature.PlayerCountKey);
                if (!this.playerCountToTableStakes.ContainsKey(playerCount))
                {
                    this.playerCountToTableStakes[playerCount] = new List<TableStakesSliderValue>();
                    // Each player count is listed once, in the order it first appears in the table
                    // list.
                    this.validPlayerCounts.Add(playerCount);
                }
                this.playerCountToTableStakes[playerCount].Add(new TableStakesSliderValue
                {
                    fee = stakes.ContainsKey(TableListFeature.TournamentFeeKey) ? stakes.GetValueOrDefault<long>(TableListFeature.TournamentFeeKey) : (long?)null,
                    smallBlind = stakes.GetValueOrDefault<long>(TableListFeature.SmallBlindKey),
                    bigBlind = stakes.GetValueOrDefault<long>(TableListFeature.BigBlindKey),
                    minimumBuyIn = stakes.GetValueOrDefault<long>(TableListFeature.BuyInKey)
                });
            }
            this.FinishLoading();
        }

        /// <summary>
        /// Once both the slider and the stakes have come, the slider is ready.
        /// </summary>
        private void FinishLoading()
        {
            // Called by both loads; whichever arrives first returns here, and the second completes
            // the setup.
            if (this.slider == null || this.playerCountToTableStakes == null)
            {
                return;
            }
            EventDelegate.Add(this.slider.onChange, this.SliderChanged);
            this.isInitialized = true;
            if (this.OnLoad != null)
            {
                this.OnLoad();
            }
        }

        #endregion
        #region private methods

        public void ResetNumberOfSteps() 
        {				
		}

        /// <summary>
        /// The stakes at the slider's step among those of the current player count.
        /// </summary>
        private void SliderChanged() 
        {
            List<TableStakesSliderValue> stakes;
            // Before UpdatePlayerCount selects a count with stakes, a change finds no list and
            // reports nothing.
            if (!this.playerCountToTableStakes.TryGetValue(this.currentPlayerCount, out stakes) || stakes.Count == 0)
            {
                return;
            }
            // For example, with 4 stakes and a slider value of 0.66: 0.66 × 3 = 1.98, which rounds
            // to index 2. With a single stake the factor is 0, so the index is always 0.
            int index = Mathf.RoundToInt(this.slider.value * (stakes.Count - 1));
            if (index == this.currentTableStakesIndex)
            {
                // Dragging within one step does not raise StakesChanged again.
                return;
            }
            this.currentTableStakesIndex = index;
            this.currentStakeInfo = stakes[index];
            if (this.StakesChanged != null)
            {
                this.StakesChanged(this.currentStakeInfo);
            }
        }

        public void SetStakesInfo(long minBuyIn) 
        {
        }

        /// <summary>
        /// Steps through the stakes of the player count, starting at the first.
        /// </summary>
        public void UpdatePlayerCount(int newPlayerCount) 
        {
            // Needs both loads done, since the map and the slider are used directly; call it after
            // OnLoad.
            List<TableStakesSliderValue> stakes;
            this.currentPlayerCount = newPlayerCount;
            // The reset makes the direct SliderChanged below always report, even when the index
            // stays 0.
            this.currentTableStakesIndex = -1;
            // A count with no stakes passes 0, which FineTunableSlider raises to its minimum of 2
            // steps.
            this.NumberOfSteps = this.playerCountToTableStakes.TryGetValue(newPlayerCount, out stakes) ? stakes.Count : 0;
            this.slider.value = 0f;
            // Called directly so the first stakes are reported at once; if onChange also fired,
            // the index check stops a second report.
            this.SliderChanged();
        }

        private void PrefabLoaded(GameObject instance)
        {
            // A null instance leaves the slider unset, so FinishLoading keeps waiting.
            if (instance != null)
            {
                this.slider = instance.GetComponent<FineTunableSlider>();
                this.FinishLoading();
            }
        }
        #endregion

        #region events
        public delegate void NewStakesHandler(TableStakesSliderValue newValue);

        public delegate void StakeSliderLoaded();
        #endregion
    }
}
