/*
 * Describes one user session through seven private fields: network id, app id, zid, user id,
 * token, expiry and player id, each set by a write-only property.
 */
using System;
using System.Collections.Generic;


namespace Wellezo.Dravalin
{
    public class WellezoUsersession
    {
        //instance vars
        private ZDKSNID _snId;
        private String _zliveAppId;
        /// <summary>
        /// The zid is the only numeric identifier; the other identifiers are strings.
        /// </summary>
        private long _zid;
        private String _userId;
        private String _sessionToken;
        /// <summary>
        /// The expiry is held as a string, not a parsed time.
        /// </summary>
        private String _expires;
        private String _playerId;

        public static readonly String kZid = "";
        public static readonly String kUserId = "";
        public static readonly String kAuthToken = "";
        public static readonly String kAuthTokenExpiry = "";
        public static readonly String kSnAppId = "";
        public static readonly String kZLiveAppId = "";
        public static readonly String kPlayerId = "";


        /// <summary>
        /// These properties have setters only, so values can be passed in but never read back
        /// through them.
        /// </summary>
        public ZDKSNID SnId { set { _snId = value; } }
        public String ZliveAppId { set { _zliveAppId = value; } }
        public long Zid { set { _zid = value; } }
        public String UserId { set { _userId = value; } }
        public String SessionToken { set { _sessionToken = value; } }
        public String Expires { set { _expires = value; } }
        public String PlayerId { set { _playerId = value; } }

        public WellezoUsersession(ZDKSNID snId, String appId) { }

        /// <summary>
        /// These two take String-to-String maps, while FillSession takes String-to-object values.
        /// </summary>
        public void SessionMap(Dictionary<String, String> dictionary) { }

        public void FillDictionary(Dictionary<String, String> dictionary) { }
        public void FillSession(Dictionary<String, object> dictionary) { }

    }
}
