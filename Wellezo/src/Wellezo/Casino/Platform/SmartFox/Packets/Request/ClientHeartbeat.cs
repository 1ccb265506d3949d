/*
 * Heartbeat sent as a JSON extension message whose operation object carries an id, a ping and a
 * time stamp; a table request goes to the game-room extension, any other to the lobby extension.
 */
using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the client 'hb' xml/json extension request.
	/// </summary>
	public class ClientHeartbeat : XtJsonRequestBase
	{
		public const string ZoneLobby = "texasLogin";
		public const string ZoneGameRoom = "gameRoom";
	
		private const int DefaultRoom = -1;
		
		private readonly bool tableRequest;
		private readonly int id;
		private readonly long ping;
		private readonly long timeStamp;
		
		/// <summary>
		/// Defaults to id, ping and time stamp 0, a table request, and the default room.
		/// </summary>
		public ClientHeartbeat() : this(0, 0, 0)
		{
		}
		
		public ClientHeartbeat(int id, long ping, long timeStamp, int roomId = DefaultRoom, bool tableRequest = true)
		{
			this.id = id;
			this.ping = ping;
			this.timeStamp = timeStamp;
			this.roomId = roomId;
			this.tableRequest = tableRequest;
		}

		public override string commandKey
		{
			get { return "hb"; }
		}

		protected override string extensionName
		{
			get { return tableRequest ? ZoneGameRoom : ZoneLobby; }
		}

		protected override int extensionRoomId
		{
			// The default room -1 maps to Lobby (1); any other room, such as 42, is sent as it is.
			get { return roomId == DefaultRoom ? Lobby : roomId; }
		}

		protected override void PopulateParameters (Dictionary<string, object> parameters)
		{
			parameters["id"] = id;
			parameters["ping"] = ping;
			parameters["timeStamp"] = timeStamp;
		}
	}
}
