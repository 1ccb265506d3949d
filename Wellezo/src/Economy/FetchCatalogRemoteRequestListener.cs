/*
 * Unity component that acts as the RemoteRequestListener for catalog requests. It pairs that role
 * with two static events: one carries the answer data, the other the error code and message, and
 * each also carries the caller's GenericRequestListener. The Listener setter stores that listener
 * per instance. The event signatures match EconomyManager's HandleCatalogData and
 * HandleCatalogError, so those methods can subscribe directly.
 */
using System.Collections.Generic;
using Economy.Utils;
using UnityEngine;

namespace Economy {
	public class FetchCatalogRemoteRequestListener : MonoBehaviour, RemoteRequestListener {
		public delegate void EconomyCallbackHandler(Dictionary<string, object> data, GenericRequestListener listener);
		public static event EconomyCallbackHandler OnEconomyCallbackReceived;

		public delegate void EconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener);
		public static event EconomyCallbackError OnEconomyCallabckError;
		
		private GenericRequestListener listener = null;
		public GenericRequestListener Listener { set { listener = value; } }
		
		public static void RaiseEconomyCallbackReceived(Dictionary<string, object> data, GenericRequestListener listener) {
		}
		
		public static void RaiseEconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, GenericRequestListener listener) {
		}
		
		public void OnSuccess(Dictionary<string, object> data) {
		}
		
		public void OnError(int errorCode, string message, Dictionary<string, object> data) {
		}
	}
}
