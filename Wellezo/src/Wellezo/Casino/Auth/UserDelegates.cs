using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Auth
{
	public delegate void LoginStartedHandler(User user);

	public delegate void EndpointCallStarted(User user);

	public delegate void LoginCompletedHandler(User user);

	public delegate void LoginFailedHandler(User user, int errorCode, CheckableDictionary result);

	public delegate void LogoutHandler(User user, User.LogoutReason reason);

	public delegate void LoginCancelledHandler(User user);
}
