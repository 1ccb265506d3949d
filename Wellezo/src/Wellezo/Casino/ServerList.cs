/*
 * Serializable wrapper holding an array of server entries, read as one object.
 */
namespace Wellezo.Casino
{
    using System;
    using UnityEngine;

    [Serializable]
    public class ServerList
    {
        public ServerConfig.Server[] Servers;

        public ServerList()
        {
        }
    }
}
