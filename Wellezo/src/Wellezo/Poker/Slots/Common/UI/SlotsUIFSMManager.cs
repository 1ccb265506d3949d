using Wellezo.Casino.Unity;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsUIFSMManager : Behavior
	{
		public SlotsUIConfig slotsUIConfig;

		public SlotsUIStateMachine slotsUIStateMachine { get; private set; }

		private void Awake()
		{
			slotsUIStateMachine = new SlotsUIStateMachine(this);
		}

		/// <summary>
		/// The UI's FSMs hear the name of each state the machine enters and show their controls for it.
		/// </summary>
		public void EnableUI(string stateName)
		{
			BroadcastToUIFSMs(stateName);
		}

		private void OnDestroy()
		{
			slotsUIStateMachine.Dispose();
		}

		public void BroadcastToUIFSMs(string eventName)
		{
			foreach (PlayMakerFSM fsm in gameObject.GetComponentsInChildren<PlayMakerFSM>())
			{
				fsm.SendEvent(eventName);
			}
		}
	}
}
