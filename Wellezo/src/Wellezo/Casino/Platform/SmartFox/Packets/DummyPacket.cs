using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets
{
	/// <summary>
	/// Used as a storage for non-registered packet types.
	/// </summary>
	public class DummyPacket : ISmartFoxPacket
	{
		public DummyPacket(string actionKey, string commandKey)
		{
			this.actionKey = actionKey;
			this.commandKey = commandKey;
		}

		public string actionKey { get; private set; }

		public string commandKey { get; private set; }
	}
}
