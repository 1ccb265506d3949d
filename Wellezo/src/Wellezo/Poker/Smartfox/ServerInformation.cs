/*
 * Holds a game server's address, port and type, and turns the server's type string into a
 * ServerType. Exact strings pick SitNGo, Tourney, Vip or Jump. Anything starting with the shootout
 * prefix picks Shootout and may record its highest round. Everything else, null included, becomes
 * Normal.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Smartfox
{
	public class ServerInformation
	{
		public enum ServerType 
		{
			Normal,
			SitNGo,
			Tourney,
			Vip,
			Shootout,
			Jump,
		}

		public const string NormalServerType = "normal";
		public const string SitNGoServerType = "sitngo";
		public const string TourneyServerType = "tourney";
		public const string VipServerType = "vip";
		public const string ShootoutServerPrefix = "shootout";
		public const string JumpServerType = "jump";

		public const string NormalZone = "TexasHoldemUp";
		public const string ShootoutZone = "PokerShootout";
		public const string SitNGoZone = "PokerSitNGo";
		public const string TourneyZone = "PokerTourney";
		public const string VIPZone = "PokerVIP";

		public ServerType serverType;
		public string serverAddress;
		public int serverPort;
		/// <summary>
		/// Null unless a shootout type string ended in a number.
		/// </summary>
		public int? maximumShootoutRoundSupported;
		
		public ServerInformation() 
		{
		}
		
		public void DetermineServerType(string serverType)
		{
			switch (serverType)
			{
				case SitNGoServerType:
					this.serverType = ServerType.SitNGo;
					break;
				case TourneyServerType:
					this.serverType = ServerType.Tourney;
					break;
				case VipServerType:
					this.serverType = ServerType.Vip;
					break;
				case JumpServerType:
					this.serverType = ServerType.Jump;
					break;
				default:
					// A shootout server's type names the highest round it holds, e.g. "shootout3".
					int round;
					if (serverType != null && serverType.StartsWith(ShootoutServerPrefix))
					{
						this.serverType = ServerType.Shootout;
						// "shootout3" leaves "3", so round is 3; a bare "shootout" leaves an empty
						// string, TryParse fails and the previous value stays.
						if (int.TryParse(serverType.Substring(ShootoutServerPrefix.Length), out round))
						{
							this.maximumShootoutRoundSupported = round;
						}
					}
					else
					{
						// "normal" itself lands here, as does any unknown string.
						this.serverType = ServerType.Normal;
					}
					break;
			}
		}
	}
}
