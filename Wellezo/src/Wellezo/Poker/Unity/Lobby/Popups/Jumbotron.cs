using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Lobby.Popups
{
	/// <summary>
	/// The lobby's big showcase popup; joining a table hides it.
	/// </summary>
	public class Jumbotron : Behavior
	{
		public static Jumbotron Instance { get; private set; }

		public void Awake()
		{
			Instance = this;
		}

		public void HidePopup()
		{
			this.gameObject.SetActive(false);
		}
	}
}
