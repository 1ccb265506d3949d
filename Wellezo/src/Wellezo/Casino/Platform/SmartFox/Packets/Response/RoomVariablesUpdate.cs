/*
 * Maps a system XML room variables update onto fields. The room comes from the body's r attribute;
 * every other value comes from the var element whose n attribute names it, so values match by
 * variable name, not by order. Most numeric fields are nullable and can hold no value.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RoomVariablesUpdate : XmlResponseBase, ISmartFoxXmlResponsePacket
	{
		public const string Command = "rVarsUpdate";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}

		[XPath("/msg/body/@r")]
		public int room;

		[XPath("/msg/body/vars/var[@n='maxBuyin']")]
		public long? maxBuyin;
		
		[XPath("/msg/body/vars/var[@n='maxPlayers']")]
		public int? maxPlayers;
		
		[XPath("/msg/body/vars/var[@n='gameType']")]
		public string gameType;
		
		[XPath("/msg/body/vars/var[@n='turnTimeout']")]
		public int? turnTimeout;

		/// <summary>
		/// The XPath string alone decides the match: this field reads the variable named
		/// sitsFilled, whatever the field itself is called.
		/// </summary>
		[XPath("/msg/body/vars/var[@n='sitsFilled']")]
		public int? seatsFilled;
		
		[XPath("/msg/body/vars/var[@n='bigBlind']")]
		public long? bigBlind;
		
		/// <summary>
		/// The same applies here: playersInRoom is read from the variable numberOfPlayers.
		/// </summary>
		[XPath("/msg/body/vars/var[@n='numberOfPlayers']")]
		public int? playersInRoom;
		
		[XPath("/msg/body/vars/var[@n='tableType']")]
		public string tableType;

		[XPath("/msg/body/vars/var[@n='smallBlind']")]
		public long? smallBlind;

		[XPath("/msg/body/vars/var[@n='entryFee']")]
		public long? entryFee;
		
		[XPath("/msg/body/vars/var[@n='hostFee']")]
		public long? hostFee;
		
		[XPath("/msg/body/vars/var[@n='mode']")]
		public string mode;
		
		[XPath("/msg/body/vars/var[@n='prizes']")]
		public string prizesString;
		
		/// <summary>
		/// prizes has no XPath attribute, and nothing in this class fills it from prizesString.
		/// </summary>
		public List<float> prizes;
		
		[XPath("/msg/body/vars/var[@n='blindPattern']")]
		public int? blindPattern;
		
		[XPath("/msg/body/vars/var[@n='round']")]
		public int? round;
		
		[XPath("/msg/body/vars/var[@n='statsUrl']")]
		public string statsUrl;
		
		[XPath("/msg/body/vars/var[@n='adapterUrl']")]
		public string adapterUrl;
		
		[XPath("/msg/body/vars/var[@n='serverName']")]
		public string serverName;

		[XPath("/msg/body/vars/var[@n='eventStatsUrl']")]
		public string eventStatsUrl;
	}
}
