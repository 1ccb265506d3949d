using System.Collections.Generic;

namespace Wellezo.Dravalin
{
    /// <summary>
    /// Wrapper around single type of Identity.
    /// </summary>
    public class WellezoUsersessionManager
    {
        private static WellezoUsersessionManager singleton;

        private Dictionary<ZDKSNID, WellezoUsersession> _sessionDictionary = null;

        private DapiClientV2 dapi;

        // Private to force singleton

        private WellezoUsersessionManager(DapiClientV2 dapi) {
            this.dapi = dapi;
        }

        public Dictionary<ZDKSNID, WellezoUsersession> SessionDictionary { set { _sessionDictionary = value; } }

    }
}
