/*
 * Behavior with a Start hook and static methods to process packets and to check and load a named
 * packet collection from a file.
 */
using Wellezo.Casino.Config;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Editor
{
	public class PacketPreCompiler : Behavior
	{
		public PacketPreCompiler()
		{
		}

		// Use this for initialization
		public void Start()
		{
		}

		public static void ProcessPackets()
		{
		}

		private static void CheckAndLoadPacketCollection(string collectionName, string fileName, IPacketCollection packetCollection)
		{
		}
	}
}
