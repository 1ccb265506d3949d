/*
 * Lets a component be told which seat number it belongs to.
 */
namespace Wellezo.Poker.UI.Screens
{
	public interface ISeatDependent
	{
		void SetSeatNumber(int seatNumber);
	}
}
