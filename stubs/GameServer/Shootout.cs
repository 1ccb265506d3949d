// Stand-in for the game server: the shootout (not a game server). Each user has a shootout state: its round
// (0: not in the shootout), whether it is playing now, and its wins.
//  - shootoutUserState → userShootoutState {"round","playing","wins","buyIn"}
//  - getShootoutConfig → shootoutConfig {"id","version","rounds","buyIn","players","winners"} (per round: the seats
//    of a round's table and how many of them go on to the next round)
//  - pickRoom → roomPicked (room, bucket 0): a "Shootout" table of the user's round (round 1 for a user not in the
//    shootout), found or opened like a Sit-n-Go table; a user not in the shootout whose chips are below its buy-in gets
//    findRoomFailure. When it is over (TableRoom.Tournament.cs), a user placed
//    among the round's winners goes on to the next round (after the last one it has won the shootout: a win, and
//    round 0); the others are out (round 0).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		public const string ShootoutGameType = "Shootout";
		public const int ShootoutId = 1;
		public const int ShootoutVersion = 1;
		public long shootoutBuyIn = 1000;
		public int[] shootoutPlayersPerRound = { 2, 2, 2 };
		public int[] shootoutWinnersPerRound = { 1, 1, 1 };

		private class ShootoutState
		{
			public int round;
			public bool playing;
			public int wins;
		}

		private readonly Dictionary<string, ShootoutState> shootoutStates = new Dictionary<string, ShootoutState>();

		private ShootoutState Shootout(string zid)
		{
			ShootoutState state;
			if (!this.shootoutStates.TryGetValue(zid, out state))
			{
				this.shootoutStates[zid] = state = new ShootoutState();
			}
			return state;
		}

		private bool HandleShootout(ClientConnection client, string command)
		{
			lock (this.shootoutStates)
			{
				ShootoutState state = this.Shootout(client.zid);
				switch (command)
				{
					case "shootoutUserState":
						client.Send(string.Format(CultureInfo.InvariantCulture, "%xt%userShootoutState%-1%{{\"round\":{0},\"playing\":{1},\"wins\":{2},\"buyIn\":{3}}}%",
							state.round, state.playing ? "true" : "false", state.wins, this.shootoutBuyIn));
						return true;
					case "getShootoutConfig":
						client.Send(string.Format(CultureInfo.InvariantCulture, "%xt%shootoutConfig%-1%{{\"id\":{0},\"version\":{1},\"rounds\":{2},\"buyIn\":{3},\"players\":[{4}],\"winners\":[{5}]}}%",
							ShootoutId, ShootoutVersion, this.shootoutPlayersPerRound.Length, this.shootoutBuyIn, string.Join(",", this.shootoutPlayersPerRound), string.Join(",", this.shootoutWinnersPerRound)));
						return true;
					case "pickRoom":
						if (state.round == 0 && this.RefusedAboveChips(client, "Shootout buy-in", this.shootoutBuyIn))
						{
							return true;
						}
						state.round = state.round == 0 ? 1 : state.round;
						state.playing = true;
						Room found;
						lock (this.clients)
						{
							found = this.rooms.Find(r => r.gameType == ShootoutGameType && r.round == state.round && !r.started && r.users.Count < r.maxUsers);
							if (found == null)
							{
								int id = this.rooms.Max(r => r.id) + 1;
								found = new Room { id = id, name = "Shootout round " + state.round, isGame = true, gameType = ShootoutGameType, round = state.round,
									maxUsers = this.shootoutPlayersPerRound[state.round - 1], smallBlind = 50 * state.round, bigBlind = 100 * state.round };
								this.rooms.Add(found);
							}
						}
						client.Send("%xt%roomPicked%-1%" + found.id + "%0%");
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>A user's place at the end of its shootout round's table.</summary>
		internal void ShootoutPlaced(string zid, int round, int place)
		{
			lock (this.shootoutStates)
			{
				ShootoutState state = this.Shootout(zid);
				state.playing = false;
				bool goesOn = place <= this.shootoutWinnersPerRound[round - 1];
				state.round = goesOn && round < this.shootoutPlayersPerRound.Length ? round + 1 : 0;
				if (goesOn && state.round == 0)
				{
					state.wins++;
				}
			}
		}
	}
}
