namespace Wellezo.Poker.UI.PlayMaker.Actions
{
	using HutongGames.PlayMaker;

	/// <summary>
	/// Sends Events based on whether or not the current user is in the lobby.
	/// </summary>
	[ActionCategory("Poker")]
	[Tooltip("Sends Events based on whether or not the current user is in the lobby.")]
	public class LobbyTest : FsmStateAction
	{
		/// <summary>
		/// Global action category name for all poker actions
		/// </summary>
		public const string PokerActionCategory = "Poker";

		/// <summary>
		/// Event to send if the Bool variable is True.
		/// </summary>
		[Tooltip("Event to send if the Bool variable is True.")]
		public FsmEvent isTrue;

		/// <summary>
		/// Event to send if the Bool variable is False.
		/// </summary>
		[Tooltip("Event to send if the Bool variable is False.")]
		public FsmEvent isFalse;

		/// <summary>
		/// Repeat every frame while the state is active.
		/// </summary>
		[Tooltip("Repeat every frame while the state is active.")]
		public bool everyFrame;

		/// <summary>
		/// Method to reset all parameters when this action is reused.
		/// Required by PlayMaker
		/// </summary>
		public override void Reset()
		{
		}

		/// <summary>
		/// Called when entering the state. Runs on the onEnter event immediately after the state is entered.
		/// </summary>
		public override void OnEnter()
		{
		}

		/// <summary>
		/// Called every frame while the state is active.
		/// </summary>
		public override void OnUpdate()
		{
		}

		///<summary>
		/// Checks to see if the user is in the lobby
		/// </summary>
		private void CheckIfUserIsInLobby()
		{
		}
	}
}
