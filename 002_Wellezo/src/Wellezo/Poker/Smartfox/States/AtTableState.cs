using UnityEngine;
using Wellezo.Casino.Platform.Network;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.Table;

namespace Wellezo.Poker.Smartfox.States
{
	public class AtTableState : State, IStateEventHandler
	{
		public new const string Name = "SFXAtTable";

		public const int JumpSitCheckDelayMilliseconds = 3000;

		public AtTableState(IGameAbstractionLayer game) : base(game)
		{
			this.AddEventHandler(PokerStateMachine.ReturnToLobby, this);
		}

		override public void OnEnter()
		{
		}
		
		override public void OnExit()
		{
		}

		/// <summary>
		/// Returning to the lobby rejoins the lobby room.
		/// </summary>
		public void Execute(State requestingState, string eventKey, object eventData)
		{
			PokerSession session = ((PokerStateMachine)this.parentStateMachine).session;
			this.parentStateMachine.RequestState(new LobbyState());
			session.JoinLobby();
		}

		public void OnJoinOk(string commandKey, ISmartFoxPacket packet)
		{

		}
	}
}
