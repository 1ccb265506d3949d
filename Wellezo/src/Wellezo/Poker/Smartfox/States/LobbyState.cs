/*
 * Lobby state of the poker machine. Each find or join event it receives starts a FindingTableState
 * with that event, and while it is current it listens for joinOK. A joinOK with a game type set
 * means the user was placed in a game room rather than the lobby. The machine then moves to
 * FindingTableState with that packet, so the table gets set up.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;

namespace Wellezo.Poker.Smartfox.States
{
	public class LobbyState : State, IStateEventHandler
	{
		/// <summary>
		/// True when the last joinOK named a game type; reset on each entry.
		/// </summary>
		bool isRejoiningRoom;

		public LobbyState() : base(null, null)
		{
			this.AddEventHandler(PokerStateMachine.PlayNow, this);
			this.AddEventHandler(PokerStateMachine.FindRoom, this);
			this.AddEventHandler(PokerStateMachine.FindAndBuy, this);
			this.AddEventHandler(PokerStateMachine.LiveJoinRoom, this);
			this.AddEventHandler(PokerStateMachine.FindSitNGo, this);
			this.AddEventHandler(PokerStateMachine.FindShootout, this);
			this.AddEventHandler(PokerStateMachine.FindJump, this);
		}

		private PokerSession session
		{
			get { return ((PokerStateMachine)this.parentStateMachine).session; }
		}

		override public void OnEnter()
		{
			this.isRejoiningRoom = false;
			this.session.AddResponseHandler(JoinOk.Command, this.OnJoinOk);
		}
		
		override public void OnExit()
		{
			this.session.RemoveResponseHandler(JoinOk.Command, this.OnJoinOk);
		}
		
		/// <summary>
		/// The lobby has no game type; a game room joined from here (a room the server puts the user back
		/// into) is taken up by the table finding state.
		/// </summary>
		public void OnJoinOk(string commandName, ISmartFoxPacket packet)
		{
			JoinOk joinOk = (JoinOk)packet;
			this.isRejoiningRoom = !string.IsNullOrEmpty(joinOk.gameType);
			if (this.isRejoiningRoom)
			{
				this.parentStateMachine.RequestState(new FindingTableState(joinOk));
			}
		}
		
		public void Execute(State requestingState, string eventKey, object eventData)
		{
			// The event key and payload pass through unchanged, and FindingTableState picks its
			// request by the key.
			this.parentStateMachine.RequestState(new FindingTableState(requestingState, eventKey, eventData));
		}
	}
}
