/*
 * Lets a component be handed the SeatManager it works with.
 */
namespace Wellezo.Poker.UI.Screens
{
	public interface ICanSwapAnchors
	{
		void SetSeatManager(SeatManager manager);
	}
}
