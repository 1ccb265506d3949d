// Stand-in for the game's web back end, the chip gifts of ep.php (not the real server). The user is the session's
// (WebBackEnd.Session.cs); a request without one is refused (MissingParams).
//  - "chipGiftsSend" {"zids"}: a gift of chipGiftAmount chips waits for each zid; answers the zids under "fids".
//  - "chipGiftsGet": the gifts waiting for the user under "gifts", each {"giftId","zid" (the sender),"chips"}.
//  - "chipGiftsAccept" {"giftId"}: the gift's chips go to the user's balance; answers "event_id", "chips",
//    "total_chip" (the new balance) and "message"; a gift that is not the user's is refused (InvalidCommand).
//  - "chipGiftsAcceptAll" {"giftIds"}: each of them accepted; answers "chips", "total_chip" and the "giftIds" taken.
//  - "chipGiftsIgnore" {"giftId"}: the gift is removed without its chips; answers "event_id".
using System.Collections.Generic;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public long chipGiftAmount = 1000;

		private class ChipGift
		{
			public string id;
			public string from;
			public string to;
			public long chips;
		}

		private readonly Dictionary<string, ChipGift> chipGifts = new Dictionary<string, ChipGift>();
		private int lastGiftId;

		private bool GiftsEndpoint(string command, Dictionary<string, string> parameters, Dictionary<string, object> reply)
		{
			if (!command.StartsWith("chipGifts")) return false;
			string zid = SessionZid(parameters);
			if (zid == null)
			{
				reply["error"] = MissingParams;
				return true;
			}
			lock (chipGifts)
			{
				switch (command)
				{
					case "chipGiftsSend":
						List<string> sent = new List<string>();
						foreach (string to in JsonStrings(parameters, "zids"))
						{
							string id = "g" + ++lastGiftId;
							chipGifts[id] = new ChipGift { id = id, from = zid, to = to, chips = chipGiftAmount };
							sent.Add(to);
						}
						reply["fids"] = sent;
						return true;
					case "chipGiftsGet":
						List<object> gifts = new List<object>();
						foreach (ChipGift gift in chipGifts.Values)
						{
							if (gift.to == zid) gifts.Add(new Dictionary<string, object> { { "giftId", gift.id }, { "zid", gift.from }, { "chips", gift.chips } });
						}
						reply["gifts"] = gifts;
						return true;
					case "chipGiftsAccept":
					case "chipGiftsIgnore":
						string giftId;
						ChipGift own;
						if (!TryGetJsonString(parameters, "giftId", out giftId) || !chipGifts.TryGetValue(giftId, out own) || own.to != zid)
						{
							reply["error"] = InvalidCommand;
							return true;
						}
						chipGifts.Remove(giftId);
						reply["event_id"] = giftId;
						if (command == "chipGiftsAccept")
						{
							reply["chips"] = own.chips;
							reply["total_chip"] = AddChips(zid, own.chips);
						}
						return true;
					case "chipGiftsAcceptAll":
						long chips = 0;
						List<string> taken = new List<string>();
						foreach (string id in JsonStrings(parameters, "giftIds"))
						{
							ChipGift gift;
							if (!chipGifts.TryGetValue(id, out gift) || gift.to != zid) continue;
							chipGifts.Remove(id);
							chips += gift.chips;
							taken.Add(id);
						}
						reply["chips"] = chips;
						reply["total_chip"] = AddChips(zid, chips);
						reply["giftIds"] = taken;
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>The strings of a JSON array parameter; none when it is absent or not an array.</summary>
		private static List<string> JsonStrings(Dictionary<string, string> parameters, string key)
		{
			List<string> strings = new List<string>();
			string raw;
			if (!parameters.TryGetValue(key, out raw)) return strings;
			try
			{
				JsonElement element = JsonDocument.Parse(raw).RootElement;
				if (element.ValueKind != JsonValueKind.Array) return strings;
				foreach (JsonElement item in element.EnumerateArray()) strings.Add(item.ValueKind == JsonValueKind.String ? item.GetString() : item.ToString());
			}
			catch (JsonException)
			{
			}
			return strings;
		}
	}
}
