// Stand-in for the game server: each user's chip balance, the one balance the web back end's stand-in shows too. A
// user starts with startingChips (--chips N); the slots room's spins, a table's buy-in (the stack the player leaves the
// table with comes back), a Sit-n-Go's fee and its prize change it. The web stand-in asks it, unlogged, as it asks for
// buddies: addChips {zid, chips, prizes} adds the chips (0: none) and answers %xt%chips%-1%zid%balance%; prizes is the
// web stand-in's lever feature.UnifiedClient.SitNGoPrizeDistribution ("50,30,20"), the Sit-n-Go prizes this server pays.
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>The balance a user starts with.</summary>
		public long startingChips = 5000;

		private readonly Dictionary<string, long> balances = new Dictionary<string, long>();

		/// <summary>The chips of the user of this zid.</summary>
		public long Chips(string zid)
		{
			return this.AddChips(zid, 0);
		}

		/// <summary>Adds chips to the user's balance (a negative count takes them) and answers the balance.</summary>
		public long AddChips(string zid, long chips)
		{
			lock (this.balances)
			{
				long balance;
				return this.balances[zid] = (this.balances.TryGetValue(zid, out balance) ? balance : this.startingChips) + chips;
			}
		}

		private bool HandleChips(ClientConnection client, string command, Dictionary<string, object> data)
		{
			if (command != "addChips")
			{
				return false;
			}
			List<int> prizes = new List<int>();
			int percent;
			foreach (string part in (Text(data, "prizes") ?? string.Empty).Split(','))
			{
				if (int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out percent))
				{
					prizes.Add(percent);
				}
			}
			if (prizes.Count > 0)
			{
				this.tournamentPayoutPercents = prizes.ToArray();
			}
			string zid = Text(data, "zid");
			client.Send("%xt%chips%-1%" + zid + "%" + this.AddChips(zid, long.Parse(Text(data, "chips"), CultureInfo.InvariantCulture)) + "%");
			return true;
		}
	}
}
