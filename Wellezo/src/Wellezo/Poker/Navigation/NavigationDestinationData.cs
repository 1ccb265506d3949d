using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Navigation
{
	/// <summary>
	/// The data a destination is asked with: named values (columns), and the title and body keys of the message
	/// shown when it fails.
	/// </summary>
	public class NavigationDestinationData : CheckableDictionary
	{
		public string genericFailureTitleKey;
		public string genericFailureBodyKey;

		public void AddColumn<TKey, TValue>(TKey key, TValue value)
		{
			this[key.ToString()] = value;
		}
	}
}
