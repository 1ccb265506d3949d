/*
 * Holds a ":" delimiter and two secure-guest snid constants for snid and uid pairs.
 */
namespace Wellezo.Casino.Auth
{
	public class SnidUid
	{
		private const string Delimiter = ":";

		private const int SecureGuestPokerSnid = 18;

		private const int SecureGuestTrueSnid = 29;

		public SnidUid()
		{
		}
	}
}
