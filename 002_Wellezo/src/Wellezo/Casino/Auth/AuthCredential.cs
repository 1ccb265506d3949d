/*
 * Pairs a key with a token; both arrive through the constructor, and only private setters are
 * declared.
 */
namespace Wellezo.Casino.Auth
{
	public class AuthCredential
	{
		private string internalKey;

		private string internalToken;

		public string key
		{
			private set
			{
			}
		}

		public string token
		{
			private set
			{
			}
		}

		public AuthCredential(string key, string token)
		{
		}
	}
}
