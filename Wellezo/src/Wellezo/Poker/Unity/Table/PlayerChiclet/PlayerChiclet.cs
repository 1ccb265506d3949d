/*
 * Keeps one seat's chiclet in step with the table. The chiclet holds a UI seat number, where 0 or
 * below means unset, and converts it with SeatManager.TableSeat before comparing it with table
 * seats. Awake subscribes to static TableState events and OnDestroy removes each subscription.
 * Events for this seat set the chips label, send the turn event to the FSM, or play a win
 * animation. SetSeatNumber passes the seat to the inner chiclet and the child listeners and
 * refreshes the label from the table's player in that seat. Sit structure, join, stand-up and user
 * seat events re-apply the current seat so that all of these refresh together.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;
using Wellezo.Poker.UI.Screens;
using Wellezo.Casino;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table.State;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    /// <summary>
    /// A script that controls the movement, stats display, and hole card display of the player chiclet.
    /// </summary>
    public class PlayerChiclet : SeatNumberListener
    {
        /// <summary>
        /// Receives FSMEvents.TurnChanged on this seat's turn; left null, no event is sent.
        /// </summary>
        public PlayMakerFSM fsm;
        /// <summary>
        /// Shows the seat's table stack; left null, no amounts are shown.
        /// </summary>
        public AnimatedCurrencyLabel chipsLabel;

        public float largeChicletScale;
        public float normalChicletScale;
        public float foldedChicletFade;
        public float normalChicletFade;
        public float currentChicletFade;
        public float chicletGiftXOffset;

        public WinAnimationsConfig winAnimationsConfig;

        /// <summary>
        /// Each one receives the same seat number as this chiclet.
        /// </summary>
        public SeatNumberListener[] childListeners;
        private PlayerChicletGift gift;
        private SeatManager seatManager;
        /// <summary>
        /// UI seat number; table seats come from SeatManager.TableSeat(seatNumber).
        /// </summary>
        private int seatNumber;
        /// <summary>
        /// Created in Awake and disposed in OnDestroy.
        /// </summary>
        private WinAnimationProcessor winAnimationProcessor;

        [SerializeField]
        private FadeableWidgetGroup fadeableWidgetGroup;
        [SerializeField]
        private float unreachableProtectEnabledFadeAmount = 1.0f;
        /// <summary>
        /// Receives the seat number before the child listeners do.
        /// </summary>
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

        /// <summary>
        /// The chiclet follows its seat at the table: who sits there and their chips, whose turn it is, and who wins.
        /// </summary>
        private void Awake()
        {
            // Created before the subscriptions, because OnHandWon and OnDefaultWin use it.
            this.winAnimationProcessor = new WinAnimationProcessor(this, this.winAnimationsConfig);
            // TableState's events are static, so each handler added here must be removed in
            // OnDestroy, or the event keeps this chiclet referenced after it is destroyed.
            TableState.UserSeatChanged += this.OnUserSeatChanged;
            TableState.SitStructureReceived += this.OnSitStructure;
            // Joining and standing up use the same handler, which re-applies the seat when the
            // player is in this chiclet's seat.
            TableState.PlayerJoinedTable += this.OnPlayerSeatChanged;
            TableState.PlayerStoodUp += this.OnPlayerSeatChanged;
            TableState.PlayerChipsUpdated += this.OnPlayerChipsUpdated;
            TableState.BlindPosted += this.OnBlindPosted;
            TableState.PlayerRaised += this.OnPlayerRaised;
            TableState.PlayerWithActionUpdated += this.OnTurnChanged;
            TableState.HandWon += this.OnHandWon;
            TableState.PlayerWonByDefault += this.OnDefaultWin;
        }

        private void OnDestroy()
        {
            TableState.UserSeatChanged -= this.OnUserSeatChanged;
            TableState.SitStructureReceived -= this.OnSitStructure;
            TableState.PlayerJoinedTable -= this.OnPlayerSeatChanged;
            TableState.PlayerStoodUp -= this.OnPlayerSeatChanged;
            TableState.PlayerChipsUpdated -= this.OnPlayerChipsUpdated;
            TableState.BlindPosted -= this.OnBlindPosted;
            TableState.PlayerRaised -= this.OnPlayerRaised;
            TableState.PlayerWithActionUpdated -= this.OnTurnChanged;
            TableState.HandWon -= this.OnHandWon;
            TableState.PlayerWonByDefault -= this.OnDefaultWin;
            // Disposed after unsubscribing, so no win event reaches it afterwards.
            this.winAnimationProcessor.Dispose();
        }

        public override void SetSeatManager(SeatManager manager)
        {
            this.seatManager = manager;
        }

        /// <summary>
        /// Sets seat number for this listener and any child listeners it has
        /// Seat number is the seat number from right to left starting at 1
        /// Negative seat numbers indicate the seat is not set
        /// </summary>
        /// <param name="seatNumber">Seat number for the listener</param>
        public override void SetSeatNumber(int seatNumber)
        {
            // Stored before the children and the label are updated, so both use the new seat.
            this.seatNumber = seatNumber;
            if (this.innerPlayerChiclet != null)
            {
                this.innerPlayerChiclet.SetSeatNumber(seatNumber);
            }
            if (this.childListeners != null)
            {
                foreach (SeatNumberListener listener in this.childListeners)
                {
                    listener.SetSeatNumber(seatNumber);
                }
            }
            // If the seat is empty, the label keeps its previous amount.
            this.UpdateChipsLabel();
        }

        private bool IsMySeat(PlayerData player)
        {
            // For example, with seatNumber 3 the player must sit at SeatManager.TableSeat(3); with
            // a seat of 0 or below, or a null player, there is never a match.
            return player != null && this.seatNumber > 0 && player.seatNumber == SeatManager.TableSeat(this.seatNumber);
        }

        private static PlayerData PlayerAt(int tableSeat)
        {
            PokerTableFeature table = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
            // With no table feature or no state machine there is no player, and callers leave the
            // label unchanged.
            return table != null && table.tableStateMachine != null ? table.tableStateMachine.table.GetPlayerAtSeat(tableSeat) : null;
        }

        private void OnSitStructure(PlayerData[] players)
        {
            // The players array is not read; re-applying the current seat refreshes the label and
            // the children from the table.
            this.SetSeatNumber(this.seatNumber);
        }

        private void OnPlayerSeatChanged(PlayerData player)
        {
            if (this.IsMySeat(player))
            {
                this.SetSeatNumber(this.seatNumber);
            }
        }

        private void OnPlayerChipsUpdated(PlayerData player, long tableStack, long bankroll)
        {
            if (this.IsMySeat(player))
            {
                // Uses the stack carried by the event rather than reading it back from the table.
                this.UpdateChipsLabel(tableStack);
            }
        }

        private void OnBlindPosted(PlayerData player, long amount, long tableStack)
        {
            // Only the stack matters to OnPlayerChipsUpdated, so 0 is passed for the bankroll.
            this.OnPlayerChipsUpdated(player, tableStack, 0);
        }

        private void OnPlayerRaised(PlayerData player, long newCallAmount, long newPlayerStack)
        {
            // The stack left after the raise becomes the label's value.
            this.OnPlayerChipsUpdated(player, newPlayerStack, 0);
        }

        private void OnTurnChanged(PlayerData playerWithAction, float secondsLeftInTurn)
        {
            if (this.IsMySeat(playerWithAction))
            {
                // The label is re-read from the table before the FSM marks the turn.
                this.UpdateChipsLabel();
                this.OnUsersTurn();
            }
        }

        private void OnHandWon(List<PokerWinner> winners)
        {
            // Each winner entry for this seat sets the label and plays an animation, so a seat
            // listed twice plays twice and ends on the last newTableStack.
            foreach (PokerWinner winner in winners)
            {
                if (this.seatNumber > 0 && winner.seatNumber == SeatManager.TableSeat(this.seatNumber))
                {
                    this.UpdateChipsLabel(winner.newTableStack);
                    this.OnWinningHand(WinAnimationProcessor.WinAnimationType.NormalWin);
                }
            }
        }

        private void OnDefaultWin(PlayerData player, long newTableStack, HashSet<int> potIdsWon)
        {
            if (this.IsMySeat(player))
            {
                // A win by default sets the stack and plays the same normal win animation.
                this.UpdateChipsLabel(newTableStack);
                this.OnWinningHand(WinAnimationProcessor.WinAnimationType.NormalWin);
            }
        }

        private void OnPlayerChicletFadeAnimationLoaded(GameObject instance)
        {
        }

        private void SetPlayerChicletGiftLocation()
        {
        }

        /// <summary>
        /// Marks the chiclet whose seat has the turn.
        /// </summary>
        public void OnUsersTurn()
        {
            if (this.fsm != null)
            {
                // Sent only when an FSM is assigned.
                this.fsm.SendEvent(FSMEvents.TurnChanged);
            }
        }

        public void OnWinningHand(WinAnimationProcessor.WinAnimationType winAnimationType)
        {
            // The win animation runs through the processor created in Awake.
            this.winAnimationProcessor.PlayWinAnimation(winAnimationType);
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
            // The passed seat is not used; the current UI seat is re-applied so the label and the
            // children are refreshed against the table.
            this.SetSeatNumber(this.seatNumber);
        }

        /// <summary>
        /// The chips of the player in the seat, as the table has them.
        /// </summary>
        private void UpdateChipsLabel()
        {
            // An unset seat or an empty table seat leaves the label as it is.
            PlayerData player = this.seatNumber > 0 ? PlayerAt(SeatManager.TableSeat(this.seatNumber)) : null;
            if (player != null)
            {
                this.UpdateChipsLabel(player.tableStack);
            }
        }

        private void UpdateChipsLabel(long amount)
        {
            // A missing label is skipped, so callers need not check for it.
            if (this.chipsLabel != null)
            {
                this.chipsLabel.SetValue(amount);
            }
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
