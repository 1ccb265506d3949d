// Stand-in for the Facebook SDK's static entry point (not the real SDK): the sign-in service is not
// rebuilt. Init completes at once. Login signs in the user whose id the setting FACEBOOK_USER_ID (an
// environment variable, set by the host's --facebook or by a test) names, with a new access token; with
// no id set, the login is cancelled, as when the player closes the dialog, and no one is logged in. Logout forgets the user.
using System;

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public static class FB
{
	public const string UserIdSetting = "FACEBOOK_USER_ID";

	private static bool initialized;
	private static string userId;
	private static string accessToken;

	public static bool IsInitialized { get { return initialized; } }

	public static bool IsLoggedIn { get { return userId != null; } }

	public static string UserId { get { return userId ?? ""; } }

	public static string AccessToken { get { return accessToken ?? ""; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		initialized = true;
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		if (!initialized)
		{
			throw new InvalidOperationException("FB.Login called before FB.Init");
		}
		string id = Environment.GetEnvironmentVariable(UserIdSetting);
		FBResult result;
		if (string.IsNullOrEmpty(id))
		{
			Logout();
			result = new FBResult("{\"is_logged_in\":false,\"cancelled\":true}");
		}
		else
		{
			userId = id;
			accessToken = Guid.NewGuid().ToString("N");
			result = new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + userId + "\",\"access_token\":\"" + accessToken + "\"}");
		}
		if (callback != null)
		{
			callback(result);
		}
	}

	public static void Logout()
	{
		userId = null;
		accessToken = null;
	}
}

/// <summary>The answer to an SDK call: its text, or an error.</summary>
public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	public string Error { get; private set; }
}
