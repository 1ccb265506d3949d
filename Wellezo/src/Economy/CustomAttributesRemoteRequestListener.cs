/*
 * Unity component that acts as the RemoteRequestListener for custom attribute requests. It pairs
 * that role with two static events: one carries the answer data, the other the error code and
 * message, and each also carries the caller's CustomAttributesListener. The Listener setter stores
 * that listener per instance. The event signatures match EconomyManager's
 * HandleCustomAttributesData and HandleCustomAttributesError, so those methods can subscribe
 * directly.
 */
using System.Collections.Generic;
using Economy.Utils;
using UnityEngine;

namespace Economy {
	public class CustomAttributesRemoteRequestListener : MonoBehaviour, RemoteRequestListener {
		public delegate void EconomyCallbackHandler(Dictionary<string, object> data, CustomAttributesListener listener);
		public static event EconomyCallbackHandler OnEconomyCallbackReceived;

		public delegate void EconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, CustomAttributesListener listener);
		public static event EconomyCallbackError OnEconomyCallabckError;

		private CustomAttributesListener listener = null;
		public CustomAttributesListener Listener { set { listener = value; } }

		public static void RaiseEconomyCallbackReceived(Dictionary<string ,object> data, CustomAttributesListener listener) {
		}

		public static void RaiseEconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, CustomAttributesListener listener) {
		}

		public void OnSuccess(Dictionary<string, object> data) {
		}

		public void OnError(int errorCode, string message, Dictionary<string, object> data) {
		}
	}
}
