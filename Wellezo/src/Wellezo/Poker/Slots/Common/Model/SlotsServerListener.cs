/*
 * What the model heard last from the server about the game: the game's state as the last spin
 * named it, and whether the server is in a sequence of wins (a tumble) that spins on without a new
 * request. The states read it before each spin.
 */
namespace Wellezo.Poker.Slots.Common.Model
{
	public class SlotsServerListener
	{
		public string gameState;
		public bool isWinSequence;
	}
}
