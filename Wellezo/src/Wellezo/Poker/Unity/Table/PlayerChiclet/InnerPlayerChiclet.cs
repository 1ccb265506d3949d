/*
 * Seat-bound core of a player chiclet that shows the seated player's stats. The stats component is
 * found among its children in Awake, or is taken later from statsLoader's OnPrefabInstantiated
 * event. SetSeatNumber stores the seat and asks for the stats to show. When no stats component
 * exists yet, isTryingToDisplayStats remembers the request, and OnStatsLoaded shows the stats once
 * the prefab arrives.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.Profile;


namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class InnerPlayerChiclet : SeatNumberListener, IPoolable
    {
        // FSM event
        private const string CardsLoadedFsmEvent = "CARD_PREFABS_LOADED";
        private const int NumberOfCardsToLoad = 2; // Left and Right

        /// <summary>
        /// Inspector references to the state machine, the card anchors, the picture and the stats
        /// loader.
        /// </summary>
        public PlayMakerFSM finiteStateMachine;
        public GameObject leftCardAnchor;
        public GameObject rightCardAnchor;
        public GameObject picture;
        public ChicletProfilePicture profilePicture;
        public FeatureDependentPrefabLoader statsLoader;

        [SerializeField]
        public FadeableWidgetGroup fadeableWidgetGroup;

        private int seatNumber;
        /// <summary>
        /// True only while a display request waits for a stats component.
        /// </summary>
        private bool isTryingToDisplayStats = false;
        private BaseChicletStats stats;
        private CardSprite leftCardSprite;
        private CardSprite rightCardSprite;
        private int cardsLoaded;

        [SerializeField]
        private GameObject unreachableProtectOverlay;

        public InnerPlayerChiclet()
        {
        }

        #region Unity API

        private void Awake()
        {
            // Passing true includes inactive children; when none is found, stats stays null until
            // statsLoader delivers one.
            this.stats = this.GetComponentInChildren<BaseChicletStats>(true);
            if (this.statsLoader != null)
            {
                // Subscribed here and removed in OnDestroy, so the loader keeps no reference to a
                // destroyed chiclet.
                this.statsLoader.OnPrefabInstantiated += this.OnStatsLoaded;
            }
        }

        private void Start()
        {
        }

        private void OnDestroy()
        {
            if (this.statsLoader != null)
            {
                this.statsLoader.OnPrefabInstantiated -= this.OnStatsLoaded;
            }
        }
        #endregion

        #region SeatNumberListener API
        public override void SetSeatNumber(int seatNumber)
        {
            // Stored first, so that the display below uses the new seat.
            this.seatNumber = seatNumber;
            this.OnShowPlayerStats();
        }
        #endregion

        #region Callbacks

        private void OnCardLoaded(GameObject prefabLoaded)
        {
        }

        public void CheckIfCardsAreLoaded()
        {
        }

        public void SetIsUnderUnreachableProtect(bool enabled)
        {
        }

        private void OnCardsLoaded()
        {
        }

        private void OnStatsLoaded(GameObject statsObject)
        {
            // Replaces any component found in Awake with the one just instantiated.
            this.stats = statsObject.GetComponent<BaseChicletStats>();
            // Redisplays only when an earlier request found no stats, so a late load does not show
            // stats nobody asked for.
            if (this.isTryingToDisplayStats)
            {
                this.OnShowPlayerStats();
            }
        }

        /// <summary>
        /// A tap is detected when a finger briefly starts touching the collider attached to this game object
        /// </summary>
        private void OnPress(bool isDown)
        {
        }

        private void RetrievedProfileFeature(Feature feature, string name, bool successful)
        {
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Shows the stats of the player in the seat, once they are loaded.
        /// </summary>
        public void OnShowPlayerStats()
        {
            // For example, with no stats the flag becomes true and OnStatsLoaded retries later;
            // with stats it becomes false and the display happens now.
            this.isTryingToDisplayStats = this.stats == null;
            if (this.stats != null)
            {
                // DisplayStats skips seat numbers of 0 or below, empty seats and a missing table.
                this.stats.DisplayStats(this.seatNumber);
            }
        }

        public void OnShowPlayerPicture()
        {
        }

        public void OnShowHoleCards()
        {
        }

        private void SetHoleCardVisibility(bool showHoleCards)
        {
        }

        private void OnSelectIntEvents(string eventName, string varName, int val, CheckableDictionary data)
        {
        }
        #endregion

        #region IPoolable methods
        public void OnRetrievedFromPool()
        {
        }

        public void OnReturnedToPool()
        {
        }
        #endregion

        #region Tracking
        private void TrackOtherProfileClick()
        {
        }

        private void TrackSelfProfileClick()
        {
        }
        #endregion
    }
}
