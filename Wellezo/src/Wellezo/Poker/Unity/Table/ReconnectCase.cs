namespace Wellezo.Poker.Unity.Table
{
	public enum ReconnectCase
	{
		SameTableStillSeated,
		SameTableStillStanding,
		SameTableStoodUp,
		NewTable,

		// The names the reconnected banner gives the same cases; an unregistered player is a case of its own.
		Seated = SameTableStillSeated,
		Standing = SameTableStillStanding,
		StoodUp = SameTableStoodUp,
		Moved = NewTable,
		UnregisteredPlayer
	}
}
