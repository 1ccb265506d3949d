/*
 * Relays the result of a player-details remote request to static subscribers. A caller sets
 * Listener on the component, and the remote layer then calls OnSuccess or OnError. Each forwards
 * the payload, plus that stored GenericRequestListener, through a static event, so a handler knows
 * which caller to answer. Because the events are static, every subscriber receives results from
 * every instance.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Economy
{
	public class FetchPlayerDetailsRemoteRequestListener : MonoBehaviour, RemoteRequestListener
	{
		private GenericRequestListener listener;

		public static event EconomyCallbackHandler OnEconomyCallbackReceived;
		
		public static event EconomyCallbackError OnEconomyCallabckError;

		public GenericRequestListener Listener {
			set {
				listener = value;
			}
		}
		
		public static void RaiseEconomyCallbackReceived(Dictionary<string, object> data, GenericRequestListener listener)
		{
			// Copying the delegate first means a handler that unsubscribes between the null check
			// and the call cannot cause a null invocation.
			EconomyCallbackHandler handler = OnEconomyCallbackReceived;
			if (handler != null) {
				handler (data, listener);
			}
		}

		public static void RaiseEconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener)
		{
			EconomyCallbackError handler = OnEconomyCallabckError;
			if (handler != null) {
				handler (data, errorCode, message, listener);
			}
		}

		public void OnSuccess(Dictionary<string, object> data)
		{
			// If Listener was never set, null is forwarded as the listener.
			RaiseEconomyCallbackReceived(data, listener);
		}

		public void OnError (int errorCode, string message, Dictionary<string, object> data)
		{
			RaiseEconomyCallbackError(data, errorCode, message, listener);
		}

		public delegate void EconomyCallbackHandler(Dictionary<string, object> data, GenericRequestListener listener);
		public delegate void EconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener);
	}
}
