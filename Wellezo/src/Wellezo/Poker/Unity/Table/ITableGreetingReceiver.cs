
/*
 * Receiver for the table greeting: set its text, and show or hide it.
 */
namespace Wellezo.Poker.Unity.Table
{
	public interface ITableGreetingReceiver
	{
		void DisplayTableGreetingText(bool displayed);

		void SetTableGreetingText(string text);
	}
}
