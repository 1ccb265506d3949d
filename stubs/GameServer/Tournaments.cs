// Stand-in for the game server: the Sit-n-Go and Jump tables of the lobby (not a game server).
//  - findRoom with a buy-in (the tournament fee) asks for a Sit-n-Go table: the first "Tournament" room with those
//    stakes, seats and fee that has not started and has a free seat, else a new one. It starts when all its seats
//    are taken, and each player who runs out of chips is out with the prize of its place (TableRoom.Tournament.cs).
//    A fee above the user's chips gets findRoomFailure.
//  - hyperFindJumpRoom {smallBlind} asks for a Jump table of that small blind other than the one the user sits at
//    (a folding player moves on to another table of the pool): the first with a free seat, else a new one. A user at
//    no table whose chips are below JumpBigBlinds big blinds (the Jump's buy-in) gets findRoomFailure.
// Both are answered with findRoom; the client then joins the room.
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		public const string JumpGameType = "Jump";
		public const int JumpTableSeats = 6;
		public const int JumpBigBlinds = 20;

		/// <summary>The chips each tournament player starts with.</summary>
		public long tournamentStack = 1000;
		/// <summary>The prize of each paid place, in percent of the fees of all the table's seats.</summary>
		public int[] tournamentPayoutPercents = { 50, 30, 20 };

		private bool FindTournamentOrJumpRoom(ClientConnection client, string command, Dictionary<string, object> data)
		{
			bool jump = command == "hyperFindJumpRoom";
			if (!jump && !(command == "findRoom" && Number(data, "buyIn") > 0))
			{
				return false;
			}
			string gameType = jump ? JumpGameType : TableRoom.TournamentGameType;
			long smallBlind = Number(data, "smallBlind");
			long bigBlind = jump ? 2 * smallBlind : Number(data, "bigBlind");
			int seats = jump ? JumpTableSeats : Number(data, "maxPlayers");
			long fee = jump ? 0 : Number(data, "buyIn");
			if (fee > this.Chips(client.zid))
			{
				this.Write("Sit-n-Go fee " + fee + " refused: " + client.zid + " has " + this.Chips(client.zid));
				client.Send(Xt("findRoomFailure", -1, string.Empty));
				return true;
			}
			bool seated;
			lock (this.clients)
			{
				seated = this.rooms.Exists(r => r.isGame && r.users.Contains(client));
			}
			if (jump && !seated && this.Chips(client.zid) < JumpBigBlinds * bigBlind)
			{
				this.Write("Jump buy-in " + JumpBigBlinds * bigBlind + " refused: " + client.zid + " has " + this.Chips(client.zid));
				client.Send(Xt("findRoomFailure", -1, string.Empty));
				return true;
			}
			Room found;
			lock (this.clients)
			{
				// The stand-in's player takes one of the seats (TableRoom).
				found = this.rooms.Find(r => r.gameType == gameType && !r.started && !r.users.Contains(client) && r.users.Count < r.maxUsers - 1
					&& r.smallBlind == smallBlind && r.bigBlind == bigBlind && r.maxUsers == seats && r.fee == fee);
				if (found == null)
				{
					int id = this.rooms.Max(r => r.id) + 1;
					found = new Room { id = id, name = gameType + " " + id, isGame = true, gameType = gameType, maxUsers = seats, smallBlind = smallBlind, bigBlind = bigBlind, fee = fee };
					this.rooms.Add(found);
				}
			}
			this.SendFindRoom(client, found);
			return true;
		}
	}
}
