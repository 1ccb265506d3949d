/*
 * Alert, badge and sound flags, which TrackPNSettings reports as on or off.
 */
namespace Wellezo.Casino.Unity.Notifications
{
	public class PNSettings
	{
		public bool soundState { get; set; }

		public bool badgeState { get; set; }

		public bool alertState { get; set; }
	}
}
