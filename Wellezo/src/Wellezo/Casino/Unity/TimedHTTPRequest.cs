/*
 * HTTP request that aborts itself with a WebException if the network is lost while it runs. Each
 * constructor subscribes to the scene's NetReachabilityMonitor, and Finish unsubscribes before the
 * base class finishes.
 */
using Wellezo.Casino.Auth;

namespace Wellezo.Casino.Unity
{
	public class TimedHTTPRequest : global::Wellezo.Casino.Unity.HTTP.Request
	{
		public const string LogChannel = "TimedHTTPRequest";

		private NetReachabilityMonitor reachabilityMonitor;

		public TimedHTTPRequest()
		{
			this.SubscribeUnreachabilityHandler();
		}

		public TimedHTTPRequest(string method, string url, byte[] bytes) : base(method, url, bytes)
		{
			this.SubscribeUnreachabilityHandler();
		}

		public void SetReadTimeout(int timeoutInSeconds)
		{
			// Stores the read timeout, in seconds, in the base request's timeoutSeconds.
			this.timeoutSeconds = timeoutInSeconds;
		}

		protected override void Finish()
		{
			if (this.reachabilityMonitor != null)
			{
				// Unsubscribing here keeps a finished request from being aborted by a later loss
				// and from being referenced by the monitor's event.
				this.reachabilityMonitor.LostReachability -= this.HandleNetReachabilityChanged;
			}
			base.Finish();
		}

		private void SubscribeUnreachabilityHandler()
		{
			// The first monitor found is used; with none in the scene, losing the network does not
			// abort the request.
			this.reachabilityMonitor = UnityEngine.Object.FindObjectOfType<NetReachabilityMonitor>();
			if (this.reachabilityMonitor != null)
			{
				this.reachabilityMonitor.LostReachability += this.HandleNetReachabilityChanged;
			}
		}

		private void HandleNetReachabilityChanged()
		{
			this.Abort(new System.Net.WebException(LogChannel + ": the network became unreachable: " + this.uri));
		}
	}
}
