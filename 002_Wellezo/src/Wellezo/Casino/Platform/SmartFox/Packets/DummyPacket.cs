using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.Utils;

namespace Wellezo.Casino.Platform.SmartFox.Packets
{
	/// <summary>
	/// Used as a storage for non-registered packet types.
	/// </summary>
	public class DummyPacket : ISmartFoxPacket
	{
	
	}
}
