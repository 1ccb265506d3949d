/*
 * Relays the end of the economy startup sequence to static subscribers. Before the request runs,
 * the caller sets a StartupListener and three flags on the component: cache available, force fetch
 * and retry startup. OnSuccess or OnError then forwards those flags through a static event, and on
 * failure also the error code and message, so a handler receives the context the request started
 * with.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Economy
{
	public class FetchStartupGenericRequestListener : MonoBehaviour, GenericRequestListener
	{
		private StartupListener listener;
		/// <summary>
		/// These flags default to false until their setters run, and they are read only when a
		/// result arrives, so they must be set before OnSuccess or OnError is called.
		/// </summary>
		private bool cacheAvailable;
		private bool forceFetch;
		private bool retryStartup;

		public static event EconomyStartupHandler OnEconomyStartupFinished;
		
		public static event EconomyStartupError OnEconomyStartupError;

		public StartupListener Listener {
			set {
				listener = value;
			}
		}

		public bool CacheAvailable {
			set {
				cacheAvailable = value;
			}
		}

		public bool ForceFetch {
			set {
				forceFetch = value;
			}
		}

		public bool RetryStartup {
			set {
				retryStartup = value;
			}
		}

		public static void RaiseEconomyStartupFinished(bool cacheAvailable, bool forceFetch, bool retryStartup, StartupListener listener)
		{
			// The handler is copied to a local so that an unsubscribe between the null check and
			// the invocation cannot leave a null delegate being called.
			EconomyStartupHandler handler = OnEconomyStartupFinished;
			if (handler != null) {
				handler (cacheAvailable, forceFetch, retryStartup, listener);
			}
		}

		public static void RaiseEconomyStartupError(bool cacheAvailable, bool forceFetch, bool retryStartup, EconomyErrorCode errorCode, string message, StartupListener listener)
		{
			EconomyStartupError handler = OnEconomyStartupError;
			if (handler != null) {
				handler (cacheAvailable, forceFetch, retryStartup, errorCode, message, listener);
			}
		}

		public void OnSuccess()
		{
			RaiseEconomyStartupFinished(cacheAvailable, forceFetch, retryStartup, listener);
		}

		public void OnError(EconomyErrorCode errorCode, string message)
		{
			RaiseEconomyStartupError(cacheAvailable, forceFetch, retryStartup, errorCode, message, listener);
		}

		public delegate void EconomyStartupHandler(bool cacheAvailable, bool forceFetch, bool retryStartup, StartupListener listener);
		public delegate void EconomyStartupError(bool cacheAvailable, bool forceFetch, bool retryStartup, EconomyErrorCode errorCode, string message, StartupListener listener);
	}
}
