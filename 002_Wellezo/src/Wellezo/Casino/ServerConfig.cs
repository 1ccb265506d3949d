/*
 * Chooses the game server. The server list is loaded into a static cache shared by every caller.
 * The active server can be assigned, stored to disk under LeverKey, and read back from disk at
 * startup.
 */
namespace Wellezo.Casino
{
    using System;
    using UnityEngine;
    using Wellezo.Casino.Utility;

    public class ServerConfig
    {
        public const string LeverKey = "serverConfig.activeServer";

        public const string Channel = "Debug";

        private static Server[] cachedServerList;

        /// <summary>
        /// Write-only from outside, since the property has no getter.
        /// </summary>
        public static Server activeServer
        {
            set
            {
            }
        }

        public ServerConfig()
        {
        }

        private static void LoadServers()
        {
        }

        public static void LoadActiveServerFromDisk()
        {
        }

        public static void StoreServerToDisk(Server server)
        {
        }

        [Serializable]
        public class Server
        {
            public string name;

            public string baseUrl;

            public string ajaxPath;

            public string baseStaticUrl;

            public string imagePath;

            public string gameUnavailableUrl;

            /// <summary>
            /// Protected, so only Server or its subclasses can call this constructor.
            /// </summary>
            protected Server(string name, string baseUrl, string ajaxPath, string baseStaticUrl, string imagePath, string gameUnavailableUrl)
            {
            }
        }
    }
}
