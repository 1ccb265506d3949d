using Wellezo.Casino.Unity;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsBehavior : Behavior
	{
		public SlotsUIStateMachine stateMachine { get; protected set; }

		/// <summary>
		/// Takes the state machine of the slots UI in the scene.
		/// </summary>
		public virtual void Start()
		{
			SlotsUIFSMManager manager = FindObjectOfType<SlotsUIFSMManager>();
			if (manager != null)
			{
				stateMachine = manager.slotsUIStateMachine;
			}
		}
	}
}
