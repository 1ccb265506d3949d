// Stand-in for the game's web back end (not the real server): the Facebook login of ep.php.
//  - "facebookAuth": "fbUid" and "fbAccessToken", the Facebook user and the token its SDK gave; an empty or absent
//    one is refused (MissingParams). The first login of a Facebook uid makes its account (a new zid); later logins of
//    that uid log in the same account. The sign-in service is not reachable here, so the token is taken as given.
// A login answers as the guest logins do, with the prefix "fb" (SNID 1).
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private const string FacebookSnid = "1";

		private readonly Dictionary<string, Account> facebookUsersByUid = new Dictionary<string, Account>();

		private void FacebookAuth(Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			string uid, token;
			if (!TryGetJsonString(parameters, "fbUid", out uid) || uid.Length == 0
				|| !TryGetJsonString(parameters, "fbAccessToken", out token) || token.Length == 0)
			{
				reply["error"] = MissingParams;
				return;
			}
			Account account;
			lock (accountsLock)
			{
				if (!facebookUsersByUid.TryGetValue(uid, out account))
				{
					account = new Account { zid = ++lastZid };
					facebookUsersByUid[uid] = account;
				}
				account.accessToken = token;
			}
			LoggedIn(reply, account, "fb", FacebookSnid);
		}

		/// <summary>Whether the zid is the account of a Facebook user.</summary>
		private bool FacebookAccount(string zid)
		{
			lock (accountsLock) foreach (Account account in facebookUsersByUid.Values) if (account.zid.ToString() == zid) return true;
			return false;
		}
	}
}
