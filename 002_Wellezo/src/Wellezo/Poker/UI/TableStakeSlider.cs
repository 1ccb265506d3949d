using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// This class drives the logic behind the table stakes popup.  
    /// If there is an aesthetic change to the popup, this class should not be touched.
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
            }
        }

        public float value {
            set {
            }
        }

        #region monobehavior methods

        public void Awake() 
        {
        }

        public void OnDestroy() 
        {
        }

        #endregion
        #region private methods

        public void ResetNumberOfSteps() 
        {				
		}

        private void SliderChanged() 
        {
        }

        public void SetStakesInfo(long minBuyIn) 
        {
        }

        public void UpdatePlayerCount(int newPlayerCount) 
        {
        }

        private void PrefabLoaded(GameObject instance)
        {
        }
        #endregion

        #region events
        public delegate void NewStakesHandler(TableStakesSliderValue newValue);

        public delegate void StakeSliderLoaded();
        #endregion
    }
}
