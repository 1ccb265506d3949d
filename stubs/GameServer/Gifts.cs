// Stand-in for the game server's table gifts: `getGiftInfo` answers the gift catalogue as
// %xt%giftInfo3%-1%[{"id":…,"giftId":…,"name":…,"price":…,"categoryId":…,"popular":…},…]%, and `buyGift`
// (giftId, toZid) from a seated player tells everyone at its table %xt%boughtGift2%room%{"fromSit","toSit","giftId"}%
// when the receiver sits there too; the buyer's stack pays the catalogue's price (the table hears updateChips: seat,
// stack, 0), and a gift above it is not bought.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		private const string GiftCatalogue =
			"[{\"id\":1,\"giftId\":\"drink_1\",\"name\":\"Cocktail\",\"price\":100,\"categoryId\":1,\"popular\":true}," +
			"{\"id\":2,\"giftId\":\"cigar_2\",\"name\":\"Cigar\",\"price\":250,\"categoryId\":1,\"popular\":false}," +
			"{\"id\":3,\"giftId\":\"premium_item_3\",\"name\":\"Crown\",\"price\":5000,\"categoryId\":2,\"popular\":true}]";

		private bool HandleGifts(ClientConnection client, string command, Dictionary<string, object> data)
		{
			if (command != "getGiftInfo")
			{
				return false;
			}
			client.Send("%xt%giftInfo3%-1%" + GiftCatalogue + "%");
			return true;
		}

		/// <summary>The catalogue's price of the gift; -1 when it has no such gift.</summary>
		internal static long GiftPrice(int giftId)
		{
			using (JsonDocument catalogue = JsonDocument.Parse(GiftCatalogue))
			{
				JsonElement gift = catalogue.RootElement.EnumerateArray().FirstOrDefault(g => g.GetProperty("id").GetInt32() == giftId);
				return gift.ValueKind == JsonValueKind.Object ? gift.GetProperty("price").GetInt64() : -1;
			}
		}
	}

	public partial class TableRoom
	{
		private void BuyGift(ClientConnection client, int giftId, string toZid)
		{
			int from = Array.FindIndex(this.seats, s => s != null && s.client == client);
			int to = Array.FindIndex(this.seats, s => s != null && s.zid == toZid);
			long price = GameServer.GiftPrice(giftId);
			if (from >= 0 && to >= 0 && price >= 0 && price <= this.seats[from].stack)
			{
				this.seats[from].stack -= price;
				this.Broadcast("updateChips", from, this.seats[from].stack, 0);
				this.Broadcast("boughtGift2", string.Format(CultureInfo.InvariantCulture, "{{\"fromSit\":{0},\"toSit\":{1},\"giftId\":{2}}}", from, to, giftId));
			}
		}
	}
}
