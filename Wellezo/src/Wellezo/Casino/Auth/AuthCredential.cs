/*
 * Pairs a key with a token; both arrive through the constructor and are read back.
 */
namespace Wellezo.Casino.Auth
{
	public class AuthCredential
	{
		private string internalKey;

		private string internalToken;

		public string key
		{
			get
			{
				return internalKey;
			}
			private set
			{
				internalKey = value;
			}
		}

		public string token
		{
			get
			{
				return internalToken;
			}
			private set
			{
				internalToken = value;
			}
		}

		public AuthCredential(string key, string token)
		{
			this.key = key;
			this.token = token;
		}
	}
}
