/*
 * Console command object bound to player_info, reporting feature ids.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Platform;

public class ConsolePlayerInfoCommand {

	public ConsolePlayerInfoCommand()
	{
	}

	/// <summary>
	/// The logged-in player's ids: zid, uid and snid.
	/// </summary>
	public string Run(string s)
	{
		if (CasinoApp.Instance == null || CasinoApp.Instance.user == null || CasinoApp.Instance.user.userData == null)
		{
			return "No player logged in.";
		}
		Wellezo.Casino.Auth.UserData data = CasinoApp.Instance.user.userData;
		return "zid: " + data.zid + "\nuid: " + data.uid + "\nsnid: " + data.snid.stringValue;
	}
	
}
