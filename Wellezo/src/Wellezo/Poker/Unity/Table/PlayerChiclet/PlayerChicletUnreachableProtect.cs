/*
 * A seat listener with a PlayMaker FSM and an info button, both set in the inspector.
 * infoButtonOffsetX says how far left of its parent the button sits so that it looks centered. The
 * listener keeps a UI seat number apart from the backend seat numbers passed to it when the user's
 * seat changes.
 */
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Screens;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class PlayerChicletUnreachableProtect : SeatNumberListener
    {
        [SerializeField]
        private PlayMakerFSM fsm;
        [SerializeField]
        private GameObject infoButton;
        
        // how far to the left the button needs to be from its parent to look centered
        [SerializeField]
        private float infoButtonOffsetX;

        /// <summary>
        /// UI-side seat number, distinct from the backend seat numbers passed to OnUserSeatChanged
        /// and InitializeInfoButtonPosition.
        /// </summary>
        private int uiSeatNumber;

        public PlayerChicletUnreachableProtect()
        {
        }

        #region Unity API

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnDestroy()
        {
        }
        #endregion

        public void OnInfoButtonPressed()
        {
        }

        private void OnUserSeatChanged(int userBackendSeatNumber)
        {
        }

        public override void SetSeatNumber(int uiSeatNumber)
        {
        }

        private void InitializeInfoButtonPosition(int userBackendSeatNumber)
        {
        }
    }
}
