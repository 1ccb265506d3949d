/*
 * The app's screens as a row the player scrolls along, as the slots room names them: Scroll moves to
 * the screen at an index after the caller has set how (ScrollerParams, animated or not). The row
 * starts at the lobby, so scrolling to 0 asks the navigation for the lobby.
 */
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Navigation;

namespace Wellezo.Poker.Slots.Common
{
	public class Screen
	{
		public readonly string name;

		public Screen(string name)
		{
			this.name = name;
		}
	}

	public class ScrollerParams
	{
		public bool animate = true;
	}

	public delegate void ScrollHandler(Screen screen, Screen target, float left, float right, ScrollerParams scrollerParams);

	public class Screens
	{
		public const string LobbyDestination = "Lobby";

		public void Scroll(int screenIndex, ScrollHandler configure)
		{
			ScrollerParams scrollerParams = new ScrollerParams();
			if (configure != null)
			{
				configure(new Screen(ScreenManager.Instance.toScreen), new Screen(LobbyDestination), 0.0f, 0.0f, scrollerParams);
			}
			if (screenIndex == 0)
			{
				Service.Get<INavigationController>().NavigateTo(LobbyDestination, scrollerParams);
			}
		}
	}
}
