using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
	public abstract class BaseLeaguesView : Behavior
	{
		private LeaguesContainerPopup container;

		/// <summary>
		/// Sets the view up once its container shows it.
		/// </summary>
		public virtual void Initialize()
		{
		}

		public void SetContainer(LeaguesContainerPopup container)
		{
			this.container = container;
		}

		protected void DismissSelf()
		{
			Destroy(gameObject);
		}

		protected void DismissContainer()
		{
			if (container != null)
			{
				container.Dismiss();
			}
		}

		protected void RefreshContainer()
		{
			if (container != null)
			{
				container.Refresh();
			}
		}

		/// <summary>
		/// Sends the event to the container's FSM, which runs the leagues flow.
		/// </summary>
		protected void FireEvent(string eventName)
		{
			if (container != null)
			{
				container.fsm.SendEventSafe(eventName);
			}
		}
	}
}
