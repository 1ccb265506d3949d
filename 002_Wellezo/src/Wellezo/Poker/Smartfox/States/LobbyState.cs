using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.StateMachine;

namespace Wellezo.Poker.Smartfox.States
{
	public class LobbyState : State, IStateEventHandler
	{
		bool isRejoiningRoom;

		public LobbyState() : base(null, null)
		{
		}

		override public void OnEnter()
		{
		}
		
		override public void OnExit()
		{
		}
		
		public void OnJoinOk(string commandName, ISmartFoxPacket packet)
		{
		}
		
		public void Execute(State requestingState, string eventKey, object eventData)
		{

		}
	}
}
