/*
 * Static holder for the keys that name a network disconnect, its reason, type and timestamp.
 * SetupDisconnectFlow and StoreDisconnect have empty bodies and store nothing.
 */
namespace Wellezo.Poker.StatTracking
{
	public static class DisconnectFlow 
	{
		public const string NetworkDisconnectReasonKey = "network_disconnect_reason";
		public const string NetworkDisconnectTimestampKey = "network_disconnect_timestamp";

		private const string NetworkDisconnectKey = "network_disconnect";
		private const string NetworkDisconnectTypeKey = "network_disconnect_type";
		
		public static void SetupDisconnectFlow()
		{
		}
		
		public static void StoreDisconnect()
		{
		}
	}
}
