using Wellezo.Casino.Network;

namespace Wellezo.Casino.Auth
{
	/// <summary> Sends up request to log in a Facebook user with the uid and access token the Facebook SDK gave. </summary>
	public class FacebookAuthRequest : EPRequest
	{
		public const string CommandName = "facebookAuth";

		public FacebookAuthRequest(string uid, string accessToken) : base(CommandName)
		{
			this.AddParameter(FacebookUser.UidKey, uid);
			this.AddParameter(FacebookUser.AccessTokenKey, accessToken);
		}
	}
}
