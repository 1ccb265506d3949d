using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets
{
	/// <summary>
	/// Used as a storage for non-registered packet types.
	/// </summary>
	public class DummyPacket : ISmartFoxPacket
	{
	
	}
}
