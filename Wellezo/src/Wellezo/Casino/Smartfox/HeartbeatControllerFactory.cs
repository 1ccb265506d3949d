/*
 * Checks which heartbeat strategy the client should use. Initialize looks the requested name up in
 * the SupportedTypes table and stores it in heartbeatTypeStore, or shows an alert naming the
 * rejected type.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Wellezo.Casino.Smartfox {
	public static class HeartbeatControllerFactory {
		public const string ServerDrivenHeartbeatType = "ServerDriven";
		public const string ClientDrivenHeartbeatType = "ClientDriven";
		public const string DefaultHeartbeatType = ServerDrivenHeartbeatType;
		
		private static Dictionary<string, int> SupportedTypes = new Dictionary<string, int> {
			{ ServerDrivenHeartbeatType, 0 },
			{ ClientDrivenHeartbeatType, 1 }
		};
		
		public static void Initialize(string hearbeatType) {
			if (SupportedTypes.ContainsKey(hearbeatType)) {
				heartbeatTypeStore = hearbeatType;
			} else {
				// A rejected name leaves any earlier stored type in place.
				CasinoApp.Instance.alert.Show("Unsupported heartbeat type", hearbeatType);
			}
		}
		
		private static string heartbeatTypeStore = null;
	}
}
