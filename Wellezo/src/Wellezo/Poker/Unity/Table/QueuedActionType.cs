namespace Wellezo.Poker.Unity.Table
{
	/// <summary>
	/// The bet action a table message tells of; None for a plain message.
	/// </summary>
	public enum QueuedActionType
	{
		None
	}
}
