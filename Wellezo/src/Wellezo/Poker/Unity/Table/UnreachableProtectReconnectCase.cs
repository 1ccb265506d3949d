/*
 * Three cases for a protected reconnect: hand in progress, complete, or complete while spectating.
 */
namespace Wellezo.Poker.Unity.Table
{
	public enum UnreachableProtectReconnectCase
	{
		HandInProgress,
		HandComplete,
		HandCompleteSpectating
	}
}
