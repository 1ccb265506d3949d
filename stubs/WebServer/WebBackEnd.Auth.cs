// Stand-in for the game's web back end (not the real server): the guest and secure-guest logins of ep.php.
//  - "guestAuth": without "ug_access_token" a new guest is made (a new zid and new credentials); with a token it
//    gave out before, that guest logs in again; an unknown token is refused (InvalidCredential).
//  - "secureGuestAuth": "sguest_email" and "sguest_pwd" of an account added with AddSecureGuest; an empty or absent
//    one is refused (MissingParams), a wrong pair too (LoginFailure).
// A login answers the zid, uid and snid, the user's chips (its balance), its level (the one the game-server stand-in keeps, WebBackEnd.Friends.cs) and the four credentials: "<prefix>_access_token", "<prefix>_signed_request",
// "dapiSession" and "dapiExpiry" (prefix "ug" for a guest, "sg" for a secure guest).
using System;
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		// EPErrorCode values of the client
		public const int LoginFailure = -987;
		public const int InvalidCredential = -995;

		// SNID values of the client
		private const string GuestSnid = "24";
		private const string SecureGuestSnid = "29";

		private class Account
		{
			public long zid;
			public string password;
			public string accessToken;
		}

		private readonly object accountsLock = new object();
		private readonly Dictionary<string, Account> guestsByToken = new Dictionary<string, Account>();
		private readonly Dictionary<string, Account> secureGuestsByEmail = new Dictionary<string, Account>();
		private long lastZid = 10000;

		/// <summary>Adds a secure-guest account that "secureGuestAuth" logs in.</summary>
		public void AddSecureGuest(string email, string password)
		{
			lock (accountsLock) secureGuestsByEmail[email] = new Account { zid = ++lastZid, password = password };
		}

		private bool AuthEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			switch (command)
			{
				case "guestAuth": GuestAuth(parameters, reply); return true;
				case "secureGuestAuth": SecureGuestAuth(parameters, reply); return true;
				case "facebookAuth": FacebookAuth(parameters, reply); return true;
				default: return false;
			}
		}

		private void GuestAuth(Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			string token;
			Account guest;
			lock (accountsLock)
			{
				if (!TryGetJsonString(parameters, "ug_access_token", out token) || token.Length == 0)
				{
					guest = new Account { zid = ++lastZid, accessToken = NewToken() };
					guestsByToken[guest.accessToken] = guest;
				}
				else if (!guestsByToken.TryGetValue(token, out guest))
				{
					reply["error"] = InvalidCredential;
					return;
				}
			}
			LoggedIn(reply, guest, "ug", GuestSnid);
		}

		private void SecureGuestAuth(Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			string email, password;
			if (!TryGetJsonString(parameters, "sguest_email", out email) || email.Length == 0
				|| !TryGetJsonString(parameters, "sguest_pwd", out password) || password.Length == 0)
			{
				reply["error"] = MissingParams;
				return;
			}
			Account account;
			lock (accountsLock)
			{
				if (!secureGuestsByEmail.TryGetValue(email, out account) || account.password != password)
				{
					reply["error"] = LoginFailure;
					return;
				}
				if (account.accessToken == null) account.accessToken = NewToken();
			}
			LoggedIn(reply, account, "sg", SecureGuestSnid);
		}

		private void LoggedIn(Dictionary<string, object> reply, Account account, string prefix, string snid)
		{
			reply["DailyDrip"] = DailyDripState(account.zid.ToString());
			reply["zid"] = account.zid.ToString();
			reply["chips"] = Balance(account.zid.ToString());
			reply["level"] = LevelOf(account.zid.ToString());
			reply["uid"] = account.zid;
			reply["snid"] = snid;
			reply[prefix + "_access_token"] = account.accessToken;
			reply[prefix + "_signed_request"] = NewToken();
			reply["dapiSession"] = NewToken();
			reply["dapiExpiry"] = DateTimeOffset.UtcNow.AddDays(1).ToUnixTimeSeconds().ToString();
		}

		private static string NewToken()
		{
			return Guid.NewGuid().ToString("N");
		}
	}
}
