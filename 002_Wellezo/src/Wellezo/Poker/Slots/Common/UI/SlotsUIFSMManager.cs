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

		public void BroadcastToUIFSMs(string eventName)
		{
			foreach (PlayMakerFSM fsm in gameObject.GetComponentsInChildren<PlayMakerFSM>())
			{
				fsm.SendEvent(eventName);
			}
		}
	}
}
