/*
 * Parses the players seated at a table. ParseData walks the string data from index 4 in player
 * blocks and builds one SeatedPlayer per block. Each SeatedPlayer reads its fields at SPath
 * offsets added to its block's start index. Float-coded values reach their int, long and bool
 * fields through the AsFloat properties, which the constructor reads again by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public partial class SitStructure : StringXtResponseBase, ISmartFoxStringResponsePacket
	{
		public const string Command = "sitStructure";

		public override string commandKey
		{
			get { return Command; }
		}
		
		private const int PlayersStartingIndex = 4;
		/// <summary>
		/// A block has 23 fields, or 24 when a trailing data object follows it.
		/// </summary>
		private const int PlayerBlockMinimumLength = 23;
		private const int PlayerBlockOptionalLength = 24;

		private List<SeatedPlayer> _seatedPlayers;
		
		public List<SeatedPlayer> SeatedPlayers
		{
			get
			{
				return this._seatedPlayers;
			}
			set
			{
				this._seatedPlayers = value;
			}
		}


		/// <summary>
		/// Players come one block after another; a block carries the optional prototype
		/// experience data object as its last field when that field is one.
		/// </summary>
		protected internal override void ParseData(string[] data)
		{
			List<SeatedPlayer> players = new List<SeatedPlayer>();
			int index = PlayersStartingIndex;
			// Example with 51 fields: the first block starts at 4 and field 27 starts with "{", so
			// the next block begins at 28, fills exactly to 51 and ends the loop. Trailing fields
			// too few for a whole block are skipped.
			while (index + PlayerBlockMinimumLength <= data.Length)
			{
				players.Add(new SeatedPlayer(data, index));
				// The "{" test keeps the next player's first field, its seat number, from being
				// taken as the optional object.
				bool hasOptional = index + PlayerBlockOptionalLength <= data.Length && data[index + PlayerBlockMinimumLength].StartsWith("{");
				index += hasOptional ? PlayerBlockOptionalLength : PlayerBlockMinimumLength;
			}
			this.SeatedPlayers = players;
		}

		public partial class SeatedPlayer
		{
			public const	int		DefaultLevel			= 1;
			public const	int		DefaultXp				= 0;
			public const	bool	DefaultEmailSubscribed	= false;
			public const	string	DefaultGender			= "max";
			public const	long	DefaultHandsWon			= 0;

			/// <summary>
			/// Being static, this one dictionary is shared by every SeatedPlayer and handed to each
			/// PopulateSPathAttributeData call.
			/// </summary>
			private static Dictionary<MemberInfo, Attribute> attributeCache = new Dictionary<MemberInfo, Attribute>();
			
			[SPath(0)]
			public int seatNumber;
			[SPath(1)]
			public string fullName;
			[SPath(2)]
			public int chipCount;
			[SPath(3)]
			public string pictureUrl;
			[SPath(4)]
			public string zid;
			[SPath(5)]
			public int totalPoints;
			
			public int rank;
			[SPath(7)]
			public string network;
			[SPath(8)]
			public int? tourneyState;
			[SPath(9)]
			public string largePictureUrl;
			
			[SPath(10)]
			public int achievementRank;
			public int socialNetworkId;
			[SPath(12)]
			public string profileUrl;
			[SPath(13)]
			public int pushDisplayedGift;
			[SPath(14)]
			public string statusText;
			
			/// <summary>
			/// Set from currentBetAsFloat at offset 15; the cast to long drops any fraction.
			/// </summary>
			public long currentBet;
			[SPath(18)]
			public float protocolVersion;
			[SPath(19)]
			public float capabilities;
			[SPath(20)]
			public string clientType;
			public bool isFirstTimePlayer;
			public bool pushHiddenGifts;
			[SPath(23)]
			public SmartFoxDataObject prototypeExperience;
			
			public SeatedPlayer(string[] dataObj, int startingIndex)
			{
				this.PopulateSPathAttributeData(dataObj, startingIndex, attributeCache);
				// Each call finds the named property's SPath offset, parses that field as a float
				// and casts the result. For example, a block starting at 27 reads rank from field
				// 33. A field past the end gives 0, so rank becomes 0 and both flags false.
				this.rank 				= (int)		SeatedPlayer.RetrieveAttributeTypeValue<SPath, float>	("rankAsFloat",							this, dataObj, startingIndex);
				this.socialNetworkId 	= (int)		SeatedPlayer.RetrieveAttributeTypeValue<SPath, float> 	("socialNetworkIdAsFloat",				this, dataObj, startingIndex);
				this.currentBet 		= (long)	SeatedPlayer.RetrieveAttributeTypeValue<SPath, float> 	("currentBetAsFloat",					this, dataObj, startingIndex);
				this.isFirstTimePlayer 			= SeatedPlayer.RetrieveAttributeTypeValue<SPath, float> ("firstTimePlayerAsFloat",				this, dataObj, startingIndex) == 1 ? true : false;
				this.pushHiddenGifts 			= SeatedPlayer.RetrieveAttributeTypeValue<SPath, float> ("pushHiddenGiftsAsFloat",				this, dataObj, startingIndex) == 1 ? true : false;
			}
			
			/// <summary>
			/// Reads the value that the named member's path attribute points at.
			/// </summary>
			private static TValue RetrieveAttributeTypeValue<TAttribute, TValue>(string memberName, object destination, string[] dataObj, int startingIndex) where TAttribute : SPath
			{
				// memberName must name a public member that carries TAttribute; otherwise one of
				// the [0] indexes throws.
				MemberInfo member = destination.GetType().GetMember(memberName)[0];
				TAttribute path = (TAttribute)member.GetCustomAttributes(typeof(TAttribute), true)[0];
				ISmartFoxParser parser;
				int index = startingIndex + path.Path;
				// Falls back to default(TValue) when the field lies past the end of the data or no
				// parser is registered for TValue.
				if (index < dataObj.Length && SmartFoxParserFactory.TryGetParserForType(typeof(TValue), out parser))
				{
					return (TValue)parser.Parse(dataObj[index]);
				}
				return default(TValue);
			}

			[SPath(6)]
			public float rankAsFloat
			{
				set
				{
					this.rank = (int) value;
				}
			}
			[SPath(11)]
			public float socialNetworkIdAsFloat
			{
				set
				{
					this.socialNetworkId = (int) value;
				}
			}
			[SPath(15)]
			public float currentBetAsFloat
			{
				set
				{
					this.currentBet = (long) value;
				}
			}
			[SPath(21)]
			public float firstTimePlayerAsFloat
			{
				set
				{
					this.isFirstTimePlayer = (value == 1 ? true : false);
				}
			}
			[SPath(22)]
			public float pushHiddenGiftsAsFloat
			{
				set
				{
					this.pushHiddenGifts = (value == 1 ? true : false);
				}
			}
		}
	}
}
