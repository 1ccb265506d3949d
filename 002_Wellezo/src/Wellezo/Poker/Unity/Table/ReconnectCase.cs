namespace Wellezo.Poker.Unity.Table
{
	public enum ReconnectCase
	{
		SameTableStillSeated,
		SameTableStillStanding,
		SameTableStoodUp,
		NewTable
	}
}
