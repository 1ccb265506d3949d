namespace Wellezo.Poker.UI.Messaging
{
	/// <summary>
	/// Turns the unified messaging popups off while a popup that must stand alone shows (the lobby first-time flow,
	/// the age check), and on again after it; while off, MessagingManager asks the server for no popups.
	/// </summary>
	public static class MessagingConfigHelper
	{
		public static bool isMessagingOn { get; private set; } = true;

		public static void TurnMessagingOff()
		{
			isMessagingOn = false;
		}

		public static void TurnMessagingOn()
		{
			isMessagingOn = true;
		}
	}
}
