using Wellezo.Casino.Auth;

namespace Wellezo.Casino.Unity
{
	public class TimedHTTPRequest : global::Wellezo.Casino.Unity.HTTP.Request
	{
		public const string LogChannel = "TimedHTTPRequest";

		public void SetReadTimeout(int timeoutInSeconds)
		{
		}

		private void SubscribeUnreachabilityHandler()
		{
		}

		private void HandleNetReachabilityChanged()
		{
		}
	}
}
