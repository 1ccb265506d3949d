/*
 * Describes a player taking a seat: name, chat id, buy-in, seat, pictures, ids, chip total,
 * network, profile and client details come from fixed string indices through SPath attributes.
 * Several values arrive as floats and pass through write-only setter properties that store them as
 * int or bool fields.
 */
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class SitJoined : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		/// <summary>
		/// Default profile values; no code in this class reads them.
		/// </summary>
		public const    int 	DefaultLevel            = 1;
		public const    int 	DefaultXp               = 0;
		public const    bool 	DefaultEmailSubscribed = false;
		public const    string 	DefaultGender           = "max";
		public const    long 	DefaultHandsWon         = 0;

		public const string Command = "sitJoined";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		public string name;
		[SPath(5)]
		public int userChatId;
		[SPath(6)]
		public long buyin;
		[SPath(7)]
		public int seat;
		[SPath(8)]
		public string pictureUrl;
		[SPath(9)]
		public string zid;
		[SPath(10)]
		public long totalChips;
		
		/// <summary>
		/// Has no SPath of its own; only rankAsFloat, from index 11, sets it.
		/// </summary>
		public int rank;
		[SPath(12)]
		public string network;
		[SPath(14)]
		public string largePictureUrl;
		
		public int achievementRank;
		public int snid;
		[SPath(17)]
		public string profileUrl;
		[SPath(18)]
		public int giftId;
		
		public int playLevel;
		public int protocolVersion;
		public int capabilities;
		[SPath(23)]
		public string clientType;
		
		public bool isFirstTimePlayer;
		public bool pushHiddenGifts;
		
		[SPath(26)]
		private SmartFoxDataObject prototypeExperience;
		
		[SPath(11)]
		public float rankAsFloat
		{
			set
			{
				// The cast truncates toward zero, so 4.9 becomes 4.
				this.rank = (int) value;
			}
		}
		[SPath(15)]
		public float achievementRankAsFloat
		{
			set
			{
				this.achievementRank = (int) value;
			}
		}
		[SPath(16)]
		public float snidAsFloat
		{
			set
			{
				this.snid = (int) value;
			}
		}
		[SPath(20)]
		public float playLevelAsFloat
		{
			set
			{
				this.playLevel = (int) value;
			}
		}
		[SPath(21)]
		public float protocolVersionAsFloat
		{
			set
			{
				this.protocolVersion = (int) value;
			}
		}
		[SPath(22)]
		public float capabilitiesAsFloat
		{
			set
			{
				this.capabilities = (int) value;
			}
		}
		[SPath(24)]
		public float firstTimePlayerAsFloat
		{
			set
			{
				// Only exactly 1 gives true; 0, 2 or 0.5 all give false.
				this.isFirstTimePlayer = (value == 1 ? true : false);
			}
		}
		[SPath(25)]
		public float pushHiddenGiftsAsFloat
		{
			set
			{
				this.pushHiddenGifts = (value == 1 ? true : false);
			}
		}
	}
}
