/*
 * Completes sign-in for Facebook, guest and secure guest logins. All three build the same
 * dictionary of zid, access token, expiry and user id, and all three end in FinishLogin.
 * FinishLogin runs DRAVALIN setup with ids from GlobalConfig, using the event manager as the
 * coroutine runner, and then signs in with the network id. The guest paths first send a
 * StartThreeSignInProcess request carrying the current game token id, and they continue whatever
 * its outcome.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Dravalin;
using Wellezo.Casino.Utility;
using ascLogger = Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.DRAVALIN
{
	public static class DRAVALINCasinoAuth
	{
		private static void StubCasinoAuthCallback(Dictionary<string, object> data, string errorMessage) { ascLogger.Log.Error("No callback set"); }
		public delegate void DRAVALINCasinoAuthCallback(Dictionary<string, object> data, string errorMessage);
		
		public static void FacebookLogin(long zid, string accessToken, string expires, string userId)
		{
			// The long zid is cast to ulong, so a negative value wraps around; for example, -1
			// becomes 18446744073709551615.
			FinishLogin(ZDKSNID.FACEBOOK, new Dictionary<string,object>() { 
					{ "zid", (ulong)zid }, { "accesstoken", accessToken }, { "expires", expires}, { "userid", userId } }, null);
		}
			
		public static void GuestLogin(long zid, string accessToken, string expires, string userId)
		{
            // Login finishes only after the close request answers, whether it succeeded or not;
            // the callback's arguments are ignored.
            CloseGuestSessionProcess(zid, userId, (data, errorMessage) => {
                FinishLogin(ZDKSNID.WELLEZO_GUEST, new Dictionary<string, object>() { 
                    { "zid", (ulong)zid }, { "accesstoken", accessToken }, { "expires", expires}, { "userid", userId } }, null);
            });
        }

        public static void SecureGuestLogin(long zid, string accessToken, string expires, string userId)
        {
            CloseGuestSessionProcess(zid, userId, (data, errorMessage) => {
                FinishLogin(ZDKSNID.WELLEZO_GUEST_SECURE, new Dictionary<string, object>() { 
                    { "zid", (ulong)zid }, { "accesstoken", accessToken }, { "expires", expires}, { "userid", userId } }, null);
            });
        }
		
		#region Private Methods

        private static void FinishLogin(ZDKSNID snid, Dictionary<string,object> data, DRAVALINCasinoAuthCallback callback)
		{
			// Setup acts only on its first call, so repeated logins keep the first configuration.
			DRAVALIN.Instance.Setup(GlobalConfig.current.DRAVALINId, GlobalConfig.current.DRAVALINSkuid, Service.Get<WellezoEventManager>());

			Service.Get<WellezoEventManager>().doSignIn(snid);

			if (callback != null)
			{
				callback(data, null);
			}
		}

        private static void CloseGuestSessionProcess(long zid, string ztUserId, DRAVALINCasinoAuth.DRAVALINCasinoAuthCallback callback) {
            StartThreeSignInProcess startThreeSignInProcess = new StartThreeSignInProcess((ulong)zid, ztUserId);
            startThreeSignInProcess.tokenID = Service.Get<Gametoken>().TokenId;

            startThreeSignInProcess.Send((req, res) => {
                // A non-null response counts as success and closes the guest token; a null
                // response reopens the token by identifying the game again and clears the stored
                // game state.
                if (res != null) {
                    Service.Get<Gametoken>().CloseToken();
                } else {
                    ascLogger.Log.Info("Close guest gametoken failed, re-opening token");
                    Service.Get<Gametoken>().IdentifyGame();
                    Service.Get<GameState>().Clear();
                }

                // This runs on both branches with null arguments, so the caller continues the same
                // way either way.
                callback(null, null);
            });
        }
		#endregion
	}
}
