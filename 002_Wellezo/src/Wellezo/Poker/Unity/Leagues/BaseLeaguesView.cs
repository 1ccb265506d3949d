using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
	public abstract class BaseLeaguesView : Behavior
	{
		private LeaguesContainerPopup container;

		public abstract void Initialize();

		public void SetContainer(LeaguesContainerPopup container)
		{
		}

		protected void DismissSelf()
		{
		}

		protected void DismissContainer()
		{
		}

		protected void RefreshContainer()
		{
		}
	}
}
