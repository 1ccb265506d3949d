namespace Wellezo.Casino.Utility
{
	public class TrackingData
	{
		/// <summary>
		/// The kind of thing a tracked action is about.
		/// </summary>
		public enum ActionClassification
		{
			Item
		}
	}
}
