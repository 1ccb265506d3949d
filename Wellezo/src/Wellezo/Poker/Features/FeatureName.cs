namespace Wellezo.Poker.Features
{
	/// <summary>
	/// The features that analytics name as the place of an action or a view.
	/// </summary>
	public enum FeatureName
	{
		GameTable
	}
}
