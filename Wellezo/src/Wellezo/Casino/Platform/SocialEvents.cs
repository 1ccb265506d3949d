namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// What a social request's view reports back: the in-game invite was sent or cancelled.
	/// </summary>
	public static class SocialEvents
	{
		public static class InGameInvite
		{
			public enum Report
			{
				Sent,
				Cancelled
			}
		}
	}
}
