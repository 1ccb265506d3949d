using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity.Table;

namespace Wellezo.Poker.UI.Screens
{
	/// <summary>
	/// The table screen's message over a player's seat: shows a text at a seat for a time, in milliseconds.
	/// </summary>
	public class PokerTableMessager : Behavior
	{
		public UILabel messageLabel;

		public int messageSeat { get; private set; }

		public void ShowPlayerMessage(string text, QueuedActionType actionType, int seatNumber, int durationMilliseconds)
		{
			messageSeat = seatNumber;
			messageLabel.text = text;
			StopAllCoroutines();
			StartCoroutine(() => messageLabel.text = string.Empty, durationMilliseconds / 1000f);
		}
	}
}
