/*
 * Static helpers that create packets and save or load a named packet collection through a file;
 * loading fills an IPacketCollection passed in rather than returning a new one.
 */
namespace Wellezo.Casino.Utility
{
    using Wellezo.Casino.Platform;

    public static class PacketCollectionUtils
    {
        public static void CreatePackets()
        {
        }

        public static void SavePacketCollection(string collectionName, string fileName, string newJson)
        {
        }

        private static void LoadPacketCollection(string collectionName, string fileName, IPacketCollection packetCollection)
        {
        }
    }
}
