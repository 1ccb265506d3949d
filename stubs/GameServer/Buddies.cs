// Stand-in for the game server: buddies. addBuddy {zid} relays a request to that user when online, as
// %xt%buddyRequest%-1%shoutId%senderZid%senderName%%%, unless it ignores the sender or all requests
// (ignoreBuddy {zid}, ignoreAllBuddy). acceptBuddy {zid, name} of a pending request makes the two buddies and sends
// each one %xt%newBuddy%-1%zid%name%%%. getCardOptions {zid} answers %xt%cardOptions%-1%zid%status% with status
// addBuddy (a request can be sent), ignoreBuddy (the user ignored a request of the asker), ignoreAllBuddy, or
// nothing (already buddies, or the asker's request waits). The web stand-in's friend list asks it, unlogged, for the
// buddies of a zid (buddiesOf {zid} → %xt%buddiesOf%-1%zid%zid,zid…%) and ends a buddyship both ways (endBuddies
// {zid, buddy} → %xt%endBuddies%-1%zid%buddy%); it asks the same way for the level the game server keeps for a zid
// (levelOf {zid} → %xt%levelOf%-1%zid%level%).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		private readonly HashSet<string> buddyRequests = new HashSet<string>();
		private readonly HashSet<string> buddies = new HashSet<string>();
		private readonly HashSet<string> ignoredRequests = new HashSet<string>();
		private readonly HashSet<string> ignoringAll = new HashSet<string>();
		private int lastShoutId;

		/// <summary>The key of the pair: from the first zid to the second.</summary>
		private static string Pair(string from, string to)
		{
			return from + ">" + to;
		}

		/// <summary>Whether the two zids are buddies (as the stand-in has made them).</summary>
		public bool AreBuddies(string zid, string other)
		{
			lock (this.buddies) return this.buddies.Contains(Pair(zid, other));
		}

		private bool HandleBuddies(ClientConnection client, string command, Dictionary<string, object> data)
		{
			string zid = data.ContainsKey("zid") ? Convert.ToString(data["zid"], CultureInfo.InvariantCulture) : null;
			string message = null;
			ClientConnection other = null;
			lock (this.buddies)
			{
				switch (command)
				{
					case "addBuddy":
						if (this.ignoredRequests.Contains(Pair(client.zid, zid)) || this.ignoringAll.Contains(zid) || this.buddies.Contains(Pair(client.zid, zid)))
						{
							this.Write("buddy request of " + client.zid + " to " + zid + " not passed on");
							return true;
						}
						this.buddyRequests.Add(Pair(client.zid, zid));
						other = this.Online(zid);
						message = string.Format(CultureInfo.InvariantCulture, "%xt%buddyRequest%-1%{0}%{1}%{2}%%%", ++this.lastShoutId, client.zid, client.zid);
						break;
					case "acceptBuddy":
						if (!this.buddyRequests.Remove(Pair(zid, client.zid)))
						{
							this.Write("no buddy request of " + zid + " to " + client.zid);
							return true;
						}
						this.buddies.Add(Pair(zid, client.zid));
						this.buddies.Add(Pair(client.zid, zid));
						client.Send("%xt%newBuddy%-1%" + zid + "%" + zid + "%%%");
						other = this.Online(zid);
						message = "%xt%newBuddy%-1%" + client.zid + "%" + client.zid + "%%%";
						break;
					case "ignoreBuddy":
						this.buddyRequests.Remove(Pair(zid, client.zid));
						this.ignoredRequests.Add(Pair(zid, client.zid));
						break;
					case "ignoreAllBuddy":
						this.ignoringAll.Add(client.zid);
						break;
					case "getCardOptions":
						string status = this.buddies.Contains(Pair(client.zid, zid)) || this.buddyRequests.Contains(Pair(client.zid, zid)) ? string.Empty
							: this.ignoringAll.Contains(zid) ? "ignoreAllBuddy" : this.ignoredRequests.Contains(Pair(client.zid, zid)) ? "ignoreBuddy" : "addBuddy";
						client.Send("%xt%cardOptions%-1%" + zid + "%" + status + "%");
						break;
					case "buddiesOf":
						List<string> buddiesOf = new List<string>();
						foreach (string pair in this.buddies)
						{
							if (pair.StartsWith(zid + ">", StringComparison.Ordinal)) buddiesOf.Add(pair.Substring(zid.Length + 1));
						}
						client.Send("%xt%buddiesOf%-1%" + zid + "%" + string.Join(",", buddiesOf) + "%");
						break;
					case "levelOf":
						client.Send("%xt%levelOf%-1%" + zid + "%" + this.Level(zid) + "%");
						break;
					case "endBuddies":
						string buddy = Convert.ToString(data["buddy"], CultureInfo.InvariantCulture);
						this.buddies.Remove(Pair(zid, buddy));
						this.buddies.Remove(Pair(buddy, zid));
						client.Send("%xt%endBuddies%-1%" + zid + "%" + buddy + "%");
						break;
					default:
						return false;
				}
			}
			this.Write(command + " " + zid + " from " + (client.zid ?? "the web stand-in"));
			if (other != null)
			{
				other.Send(message);
			}
			return true;
		}

		/// <summary>The connection of the logged-in user of this zid; null when it is not online.</summary>
		private ClientConnection Online(string zid)
		{
			lock (this.clients) return this.clients.Find(c => c.userId != 0 && c.zid == zid);
		}
	}
}
