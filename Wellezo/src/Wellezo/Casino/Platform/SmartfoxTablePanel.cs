using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// The table's panel as the table screen holds it: the data of the table's last packet (its hand's id).
	/// </summary>
	public class SmartfoxTablePanel : Behavior
	{
		public PacketData packetData = new PacketData();

		public class PacketData
		{
			public string HandId = string.Empty;
		}
	}
}
