/*
 * The app root's alert: tells the user of a condition the app can't handle, by its title and
 * message. No dialog is drawn here, so the alert goes to the game's log as an error.
 */
using Wellezo.Core.Util;

namespace Wellezo.Casino
{
	public class Alert
	{
		public void Show(string title, string message)
		{
			Log.Error(title + ": " + message);
		}
	}
}
