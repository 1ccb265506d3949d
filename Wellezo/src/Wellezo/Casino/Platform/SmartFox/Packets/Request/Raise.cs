/*
 * Act preset to Raise, with the given amount sent as chips.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Raise : Act
	{
		public Raise(long amount)
		{
			action = Act.Action.Raise;
			chipAmount = amount;
		}
	}
}
