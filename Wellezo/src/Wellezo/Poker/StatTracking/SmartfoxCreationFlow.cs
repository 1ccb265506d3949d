/*
 * Three starting points for a Smartfox creation flow: server list, connect, or login.
 */
namespace Wellezo.Poker.StatTracking
{
	public enum SmartfoxCreationFlow
	{
		Flow_StartAtGetServerList,
		Flow_StartAtConnectToSmartfox,
		Flow_StartAtSmartfoxLogin
	}
}
