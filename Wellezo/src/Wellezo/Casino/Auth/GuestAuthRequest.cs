using Wellezo.Casino.Network;

namespace Wellezo.Casino.Auth
{
	/// <summary> Sends up request to log in an unsecured guest user: a new one when it carries no access token. </summary>
	public class GuestAuthRequest : EPRequest
	{
		public const string CommandName = "guestAuth";

		public GuestAuthRequest(AuthCredential accessToken) : base(CommandName)
		{
			if (accessToken != null)
			{
				this.AddParameter(accessToken.key, accessToken.token);
			}
		}
	}
}
