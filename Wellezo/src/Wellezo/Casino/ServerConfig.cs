/*
 * Chooses the game server. The server list is loaded into a static cache shared by every caller.
 * The active server can be assigned, stored to disk under LeverKey, and read back from disk at
 * startup.
 */
namespace Wellezo.Casino
{
    using System;
    using UnityEngine;
    using Wellezo.Casino.Config;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    public class ServerConfig
    {
        public const string LeverKey = "serverConfig.activeServer";

        public const string Channel = "Debug";

        private static Server[] cachedServerList;

        public static Server activeServer
        {
            get;
            set;
        }

        /// <summary>
        /// The environment the app plays in: the active server's name.
        /// </summary>
        public static string Environment
        {
            get { return activeServer != null ? activeServer.name : string.Empty; }
        }

        public ServerConfig()
        {
        }

        private static void LoadServers()
        {
            if (cachedServerList == null)
            {
                ServerList serverList = AppConfig.Instance.serverList;
                cachedServerList = serverList != null && serverList.Servers != null ? serverList.Servers : new Server[0];
            }
        }

        /// <summary>
        /// Makes the server whose name was stored under LeverKey the active one; without a stored
        /// name, or when no listed server has it, the first listed server.
        /// </summary>
        public static void LoadActiveServerFromDisk()
        {
            LoadServers();
            string storedName = PlayerPrefs.GetString(LeverKey, null);
            Server server = Array.Find(cachedServerList, s => s.name == storedName);
            if (server == null && cachedServerList.Length > 0)
            {
                server = cachedServerList[0];
            }
            Log.Info(LogUtil.ChannelMessage(Channel, "Active server: {0}", server != null ? server.name : "none"));
            activeServer = server;
        }

        public static void StoreServerToDisk(Server server)
        {
            PlayerPrefs.SetString(LeverKey, server.name);
            PlayerPrefs.Save();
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
                this.name = name;
                this.baseUrl = baseUrl;
                this.ajaxPath = ajaxPath;
                this.baseStaticUrl = baseStaticUrl;
                this.imagePath = imagePath;
                this.gameUnavailableUrl = gameUnavailableUrl;
            }
        }
    }
}
