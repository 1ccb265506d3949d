namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// The Facebook session as the views name it: the signed-in user's Facebook id and access token, from the SDK.
	/// </summary>
	public class FacebookManager
	{
		public string CurrentUserId
		{
			get { return FB.UserId; }
		}

		public string AccessToken
		{
			get { return FB.AccessToken; }
		}
	}
}
