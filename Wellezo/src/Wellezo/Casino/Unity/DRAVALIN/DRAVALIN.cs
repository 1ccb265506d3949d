/*
 * Holds the one-time setup of the DRAVALIN services, plus a single session waiting for that setup.
 * Setup configures the app ids and the coroutine runner for web requests, then creates the clock,
 * API client, process manager and install tracker. It wires the clock into the time manager and
 * passes user and push token info when it has them. Last, it flushes any session that AddSession
 * stored before setup. NetworkMapForUser makes one network map call.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Dravalin;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using System; 

namespace Wellezo.Casino.Unity.DRAVALIN
{
	public class DRAVALIN : Singleton<DRAVALIN>
	{
        /// <summary>
        /// Set once by Setup, after which further Setup calls do nothing; AddSession checks it to
        /// decide between sending and queuing.
        /// </summary>
        bool isSetup = false;

        private IClock clockInstance;
        private DapiClientV2 dapiInstance;
		private ProcessManager processManagerInstance;
		private WellezoInstalltracker installTrackerInstance;
        /// <summary>
        /// Holds only one pending session, so a second AddSession before Setup replaces the first.
        /// </summary>
        private WellezoUsersession queuedSessionToAdd;

        public void Setup(string appId, string gameSkuId, MonoBehaviour runner)
        {
			if (!isSetup)
			{
                DRAVALINAppConfig.Initialize(appId, gameSkuId);
                DRAVALINUnityWebRequest.CoroutineRunner = runner;
                clockInstance = new UnityClock();
                dapiInstance = new DapiClientV2();
                processManagerInstance = new ProcessManager();
                installTrackerInstance = new WellezoInstalltracker();

                Dravalin.TimeManager.getInstance().setTimeAdapter(new UnityTimeAdapter());
                Dravalin.TimeManager.getInstance().setClock(clockInstance);

				// User info is passed on only when a current user exists and the push token is
				// non-empty; otherwise all three objects are left without it.
				if (UserData.current != null)
				{
					string uid = UserData.current.uid.ToString();
					string push_id = CacheService.Get<PushNotificationPlugin>().GetToken();

					if (uid != null && !push_id.Equals(string.Empty))
					{
						processManagerInstance.setDebugInfo(uid,push_id);
                        installTrackerInstance.setInstallInfo(uid,push_id);
                        dapiInstance.setUserInfo("" + UserData.current.uid,push_id);
					}
				}

				// This is set before the flush, so from this point on AddSession sends straight to
				// the process manager.
				isSetup = true;

                AddQueuedSession();
			}
		}
		
        public void AddSession(WellezoUsersession session)
        {
            if (isSetup) {
                processManagerInstance.addCrashInfo(session);
            } else {
                queuedSessionToAdd = session;
            }
		}

        private void AddQueuedSession()
        {
            if (queuedSessionToAdd != null) {
                processManagerInstance.addCrashInfo(queuedSessionToAdd);
                queuedSessionToAdd = null;
            }
        }
		
		public void NetworkMapForUser()
		{
			WellezoNetworkmap networkWrapper = new WellezoNetworkmap();
			
			networkWrapper.makeCall();
		}
	}
}
