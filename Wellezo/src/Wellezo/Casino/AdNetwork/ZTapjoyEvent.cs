/*
 * Extends TapjoyEvent with a streaming flag and a StreamVideo toggle.
 */
namespace Wellezo.Casino.AdNetwork
{
	public class ZTapjoyEvent : TapjoyEvent
	{
		public bool isStreaming;

		public void StreamVideo(bool streamActive)
		{
		}
	}
}
