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
			if (jump ? !this.IsSeated(client) && this.RefusedAboveChips(client, "Jump buy-in", JumpBigBlinds * bigBlind) : this.RefusedAboveChips(client, "Sit-n-Go fee", fee))
			{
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

		private bool IsSeated(ClientConnection client)
		{
			lock (this.clients)
			{
				return this.rooms.Exists(r => r.isGame && r.users.Contains(client));
			}
		}

		/// <summary>A find whose buy-in or fee is above the user's chips gets findRoomFailure.</summary>
		private bool RefusedAboveChips(ClientConnection client, string what, long amount)
		{
			long chips = this.Chips(client.zid);
			if (amount <= chips)
			{
				return false;
			}
			this.Write(what + " " + amount + " refused: " + client.zid + " has " + chips);
			client.Send(Xt("findRoomFailure", -1, string.Empty));
			return true;
		}
	}
}
