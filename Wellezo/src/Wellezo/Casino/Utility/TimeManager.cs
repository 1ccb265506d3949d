namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// The clock the banners time themselves by: the game's synchronized clock, in seconds since the Unix epoch.
	/// </summary>
	public class TimeManager
	{
		public static readonly TimeManager Instance = new TimeManager();

		public double ServerClientCurrentTime()
		{
			return Wellezo.Poker.TimerCore.AskTimer.GetSynchronizedTime() / 1000.0;
		}
	}
}
