using Wellezo.Casino.Unity;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsBehavior : Behavior
	{
		public SlotsUIStateMachine stateMachine { get; protected set; }

		public virtual void Start()
		{
		}
	}
}
