using System.Collections.Generic;
using Zap;
using UnityEngine;

namespace Wellezo.Dravalin
{
    public class WellezoIdentityManager
    {
        private static WellezoIdentityManager instance = null;
        private DapiClientV2 dapi;

        //--------------------------------------
        // INITIALIZE
        //--------------------------------------

        private WellezoIdentityManager(DapiClientV2 dapi)
        {
            this.dapi = dapi;
        }

        // Callback functions must follow this signature conventions.
        public delegate void WellezoIdentityManagerCallback(Dictionary<string, object> data, string errorMessage);

        /// <summary>
        /// Get all identities associated with the given zids.
        /// All zids must have the same CPID as the requestor.
        /// </summary>
        /// <param name="zids">List of zids to retrieve info for.</param>
        /// <param name="snids">Optional SNS id list to filter. </param>
        /// <param name="callback">Callback function. User info will be returned along with an identity info request ID.</param>
        public void GetAllIdentitiesForZid(
                List<string> zids,
                List<int> snids = null,
                WellezoIdentityManagerCallback callback = null)
        {
            DapiRequest request = dapi.CreateRequest("identity_list", "zidm");

            string zidString = "";
            bool first = true;

            foreach (string zid in zids)
            {
                if (!first)
                {
                    zidString = zidString + ",";
                }

                first = false;
                zidString = zidString + zid;
            }

            request.AddParam("zids", zidString);

            if (null != snids)
            {
                request.AddParam("snId", (new ZAPJsonEncoder()).Encode(snids));
            }

            dapi.SendRequest(request, delegate (DapiResponse response)
            {
                Dictionary<string,object> data = null;
                string errorMessage = null;

                if(response != null)
                {
                    data = response.GetData();
                    errorMessage = response.GetErrorMessage();
                }

                if (null != callback)
                {
                    callback(data, errorMessage);
                }
            }, false);
        }

        /// <summary>
        /// Associates a Wellezo ID to a social network ID.
        /// </summary>
        /// <param name="zid">Wellezo ID. Signed.</param>
        /// <param name="networkUserId">User id from social network.</param>
        /// <param name="accessToken">access token from social network.</param>
        /// <param name="callback">Method to call when request finishes.</param>
        public void Associate(
                string zid,
                ZDKSNID snId,
                string networkUserId,
                string accessToken,
                WellezoIdentityManagerCallback callback)
        {
            DapiRequest request = dapi.CreateRequest("singlenetworkid", "user");
            request.AddParam("zid", zid);
            request.AddParam("sn_id", ((int)(snId)).ToString());
            request.AddParam("sn_user_id", networkUserId);
            request.AddParam("sn_token", accessToken);
            dapi.SendRequest(request, delegate (DapiResponse response)
            { 
                if (null != callback)
                {
                    callback(null, response.GetErrorMessage());
                }
            });
        }

        /// <summary>
        /// Disassociate sns_id from user.
        /// </summary>
        /// <param name="callback">Function to call once request finishes</param>
        public void Disassociate(WellezoIdentityManagerCallback callback)
        {
            DapiRequest request = dapi.CreateRequest("singlenetworkid", "user");
            // currently doesn't take any other parameters.
            dapi.SendRequest(request, delegate (DapiResponse response)
            { 
                if (null != callback)
                {
                    callback(null, response.GetErrorMessage());
                }
            });
        }

        /// <summary>
        /// Returns playerIds in specified application for specified network for specified users.
        /// This method will apply user filtering based on user state, as well as age restriction and Terms of Service.
        /// This method requires one or zids or network ids as parameters. 
        /// Returns a list of all known player ids within each of the given networks. Included is one or more zids,
        /// app ids and/or valid network snids.
        /// </summary>
        /// <param name="zids">List of zids to retrieve player Ids for in the correct network.</param>
        /// <param name="appIds">List of app ids to retrieve player Ids for. Only supports single app id.</param>
        /// <param name="validNetworkSnids">List of snets to limit information retrieved.</param>
        /// <param name="useSampleData">Use the sample data and DO NOT make the call to the networkid API.</param>
        /// <param name="callback">Function to call once request finishes.</param>
        public void GetUserPlayerIdsInNetwork(
                List<string> zids = null,
                List<string> appIds = null,
                List<string> validNetworkSnids = null,
                bool useSampleData = false,
                WellezoIdentityManagerCallback callback = null)
        {
            if (dapi == null)
            {
                dapi = DapiClientV2.GetDefaultClient();
            }

            DapiRequest request = dapi.CreateRequest("user_get_usersessions", "user");

            // need either zids or network ids
            if (null != zids)
            {
                request.AddParam("zids", (new ZAPJsonEncoder()).Encode(zids));
            }

            if (null != appIds)
            {
                request.AddParam("appId", (new ZAPJsonEncoder()).Encode(appIds));
            }

            if (null != validNetworkSnids)
            {
                request.AddParam("networkid", (new ZAPJsonEncoder()).Encode(validNetworkSnids));
            }

            request.AddParam("useSampleData", (new ZAPJsonEncoder()).Encode(useSampleData));
            dapi.SendRequest(request, delegate (DapiResponse response)
            {
                Dictionary<string, object> data = null;
                string errorMessage = null;

                if (response != null)
                {
                    data = response.GetData();
                    errorMessage = response.GetErrorMessage();
                }

                if (null != callback)
                {
                    callback(data, errorMessage);
                }
            }, false);
        }

        /// <summary>
        /// This call will retrieve the SNS Ids for the Player Id within the app.
        /// </summary>
        /// <param name="playerIds">The player Ids to retrieve the network Ids (SNSIDs) for.</param>
        /// <param name="validNetworkSnids">The network(s) to filter for.</param>
        /// <param name="useSampleData">Use the sample data and DO NOT make the call to the networkid API.</param>
        /// <param name="callback">Function to call once request finishes.</param>
        public void GetNetworkIdsForPlayerIds(
                List<string> playerIds = null,
                List<string> validNetworkSnids = null,
                bool useSampleData = false,
                WellezoIdentityManagerCallback callback = null)
        {
            DapiRequest request = dapi.CreateRequest ("user_get_usersessions", "user");
            if (null != playerIds)
            {
                request.AddParam("playerIds", (new ZAPJsonEncoder()).Encode(playerIds));
            }

            if (null != validNetworkSnids)
            {
                request.AddParam("networkid", (new ZAPJsonEncoder()).Encode(validNetworkSnids));
            }

            request.AddParam("useSampleData", (new ZAPJsonEncoder()).Encode(useSampleData));
            dapi.SendRequest(request, delegate (DapiResponse response)
            {
                Dictionary<string,object> data = null;
                string errorMessage = null;
                if (response != null)
                {
                    data = response.GetData ();
                    errorMessage = response.GetErrorMessage ();
                }

                if (null != callback)
                {
                    callback(data, errorMessage);
                }
            }, false);
        }

        /// <summary>
        /// Assigns a player id to a zid
        /// </summary>
        /// <param name="appId">The app that this player exists in (optional).</param>
        /// <param name="zid">The zId to assign the playerId to (optional).</param>
        /// <param name="playerId">The player id previously provided by the game or a network front end.</param>
        /// <param name="useSampleData">Use the sample data and DO NOT make the call to the networkid API.</param>
        /// <param name="callback">Function to call once request finishes.</param>
        public void AssignPlayerIdToZid(
                string appId = null,
                string zid = null,
                string playerId = null,
                bool useSampleData = false,
                WellezoIdentityManagerCallback callback = null)
        {
            DapiRequest request = dapi.CreateRequest("usersession_set_playerid", "user");
            if(!string.IsNullOrEmpty(appId))
            {
                request.AddParam("appId", appId);
            }
            
            if(!string.IsNullOrEmpty(zid))
            {
                request.AddParam("zid", zid);
            }
            
            if(!string.IsNullOrEmpty(playerId))
            {
                request.AddParam("playerId", playerId);
            }

            request.AddParam("useSampleData", (new ZAPJsonEncoder()).Encode(useSampleData));
            dapi.SendRequest(request, delegate (DapiResponse response)
            {
                if (null != callback)
                {
                    callback(null, response.GetErrorMessage());
                }
            }, false);
        }

        /// <summary>
        /// Remove a player id from the system, both the instance and the identity manager.
        /// </summary>
        /// <param name="appId">The app that this player exists in (optional).</param>
        /// <param name="playerId">The playerId to remove from the sys.tem</param>
        /// <param name="useSampleData">Use the sample data and DO NOT make the call to the networkid API.</param>
        /// <param name="callback">Function to call once request finishes.</param>
        public void RemovePlayerId(
                string appId = null,
                string playerId = null,
                bool useSampleData = false,
                WellezoIdentityManagerCallback callback = null)
        {
            DapiRequest request = dapi.CreateRequest("user_remove_session", "user");
            if(!string.IsNullOrEmpty(appId))
            {
                request.AddParam("appId", appId);
            }

            if(!string.IsNullOrEmpty(playerId))
            {
                request.AddParam("playerId", playerId);
            }

            request.AddParam("useSampleData", (new ZAPJsonEncoder()).Encode(useSampleData));
            dapi.SendRequest(request, delegate(DapiResponse response) 
            {
                if (null != callback)
                {
                    callback(null, response.GetErrorMessage());
                }
            }, false);
        }

    }
}
