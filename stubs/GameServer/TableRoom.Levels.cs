// Stand-in for the game server's experience and levels (not a game server): each user earns one experience point
// for each hand it is dealt into; its level is the number of the server's thresholds (--level-up N,N,…, the
// experience at which each next level comes; none by default) its experience has reached. When a hand takes the
// user to a new level it hears %xt%userLevelledUp%room%{"level":L,"reward":0}%. The levels are kept by zid while
// the server runs.
using System.Collections.Generic;
using System.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>The experience at which each next level comes, lowest first (--level-up).</summary>
		public int[] levelThresholds = new int[0];

		private readonly Dictionary<string, int> experience = new Dictionary<string, int>();

		/// <summary>The user's level: the thresholds its experience has reached.</summary>
		internal int Level(string zid)
		{
			int points;
			lock (this.experience)
			{
				this.experience.TryGetValue(zid, out points);
			}
			return this.levelThresholds.Count(threshold => points >= threshold);
		}

		/// <summary>One more experience point for the user; true when it takes the user to a new level.</summary>
		internal bool EarnExperience(string zid)
		{
			int before = this.Level(zid);
			lock (this.experience)
			{
				int points;
				this.experience.TryGetValue(zid, out points);
				this.experience[zid] = points + 1;
			}
			return this.Level(zid) > before;
		}
	}

	public partial class TableRoom
	{
		/// <summary>
		/// Each user dealt into the hand that ends earns its experience, and a user that levels up hears it.
		/// </summary>
		private void EarnExperience()
		{
			foreach (Seat seat in this.seats.Where(s => s != null && s.client != null && s.holes != null))
			{
				if (this.server.EarnExperience(seat.zid))
				{
					int level = this.server.Level(seat.zid);
					this.server.Write("table " + this.room.id + ": " + seat.zid + " levels up to " + level);
					this.Send(seat.client, "userLevelledUp", "{\"level\":" + level + ",\"reward\":0}");
				}
			}
		}
	}
}
