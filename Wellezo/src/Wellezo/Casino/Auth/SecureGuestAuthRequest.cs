using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Auth
{
    /// <summary> Sends up request to let the server know we have received a login for a secure guest user. </summary>
    public class SecureGuestAuthRequest : EPRequest
    {
		///<summary> Key that designates the authorization token of the user. </summary>
		public const string AccessTokenKey = "sg_access_token";

		public const string CommandName = "secureGuestAuth";

		public SecureGuestAuthRequest(string email, string password) : base(CommandName)
		{
			this.AddParameter(SecureGuestUser.EmailKey, email);
			this.AddParameter(SecureGuestUser.PasswordKey, password);
		}
	}
}
