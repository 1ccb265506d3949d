/*
 * Unity component that acts as the RemoteRequestListener for coupon requests. It pairs that role
 * with two static events: one carries the answer data, the other the error code and message, and
 * each also carries the caller's ApplyCouponListener. The Listener setter stores that listener per
 * instance. The event signatures match EconomyManager's HandleApplyCouponData and
 * HandleApplyCouponError, so those methods can subscribe directly.
 */
using System.Collections.Generic;
using Economy.Utils;
using UnityEngine;

namespace Economy {
	public class ApplyCouponRemoteRequestListener : MonoBehaviour, RemoteRequestListener {
		public delegate void EconomyCallbackHandler(Dictionary<string, object> data, ApplyCouponListener listener);
		public static event EconomyCallbackHandler OnEconomyCallbackReceived;

		public delegate void EconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, ApplyCouponListener listener);
		public static event EconomyCallbackError OnEconomyCallabckError;

		private ApplyCouponListener listener = null;
		public ApplyCouponListener Listener { set { listener = value; } }

		public static void RaiseEconomyCallbackReceived(Dictionary<string ,object> data, ApplyCouponListener listener) {
		}

		public static void RaiseEconomyCallbackError(Dictionary<string, object> data, int errorCode, string message, ApplyCouponListener listener) {
		}

		public void OnSuccess(Dictionary<string, object> data) {
		}

		public void OnError(int errorCode, string errorMessage, Dictionary<string, object> data) {
		}
	}
}
