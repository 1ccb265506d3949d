// Stand-in for the game's web back end (not the real server): the economy library's requests, POSTed as
// JSON to <base>/economy/<action> with the player's "zid", and the hex SHA-256 of the body in "X-Economy-Hash"
// (checked as the client computes it; a body that does not match is refused with 400); each is printed ("economy:
// <action> (zid <zid>)").
//  - "startup": the catalog (the packages added with AddPackage: sku, code, name, price, currency and the chips
//    each grants) and the player's balances.
//  - "transactions": applies each transaction's adjustments to the player's balances, once per transaction id, and
//    answers the ids it committed; one that would take a balance below zero is refused (not in "committed").
//  - "purchase": a store purchase with its receipt: the package of the SKU is granted once per store transaction
//    when the receipt names the SKU; a purchase without a receipt, or one granted before, is refused with 409.
// and the Ajax action "chipPurchaseRequest" (with a session or credential): the game server's check of a store
// transaction ("transactionIdentifier") that the economy granted: "ChipPurchaseResponse" {"err": 1, "res": {"amount",
// "total_chip", "total_gold"}}, once per transaction; any other is rejected ({"err": 0, "res": {"reject": true}});
// and "getSaleItems": the catalog's packages on sale as "ChipProductsResponse" {"products": {"chip_products": [{"id",
// "name", "quantity", "dollars", "type"}], and the same as the first-time buyer's offer "ftb_rtl"}}, with no store texts and no buy page details (an empty catalog: no sale).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace WebServer
{
	public partial class WebBackEnd
	{
		public const string EconomyPath = "/economy/";
		public const string HashHeader = "X-Economy-Hash";

		private readonly object economyLock = new object();
		private readonly List<Dictionary<string, object>> packages = new List<Dictionary<string, object>>();
		private readonly Dictionary<string, Dictionary<string, long>> balancesByZid = new Dictionary<string, Dictionary<string, long>>();
		private readonly HashSet<string> committedTransactions = new HashSet<string>();
		/// <summary>The granted store transactions not yet checked by the game: transaction to (zid, chips).</summary>
		private readonly Dictionary<string, KeyValuePair<string, long>> grantedPurchases = new Dictionary<string, KeyValuePair<string, long>>();

		/// <summary>Adds a chip package to the catalog: "sku:chips:price" (price in USD).</summary>
		public void AddPackage(string spec)
		{
			string[] parts = spec.Split(':');
			Dictionary<string, object> adjustment = new Dictionary<string, object> { { "type", "Currency" }, { "code", "chips" }, { "amount", long.Parse(parts[1]) } };
			lock (economyLock) packages.Add(new Dictionary<string, object> {
				{ "sku", parts[0] }, { "code", parts[0] }, { "name", parts[1] + " chips" }, { "price", decimal.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) },
				{ "currency", "USD" }, { "priority", packages.Count }, { "adjustments", new List<object> { adjustment } } });
		}

		/// <summary>The player's balance in a currency as the back end holds it.</summary>
		public long Balance(string zid, string currency)
		{
			lock (economyLock)
			{
				Dictionary<string, long> balances;
				long amount;
				return balancesByZid.TryGetValue(zid, out balances) && balances.TryGetValue(currency, out amount) ? amount : 0;
			}
		}

		private bool EconomyEndpoint(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			int at = path.IndexOf(EconomyPath, StringComparison.Ordinal);
			if (at < 0) return false;
			string body;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
			if (context.Request.Headers[HashHeader] != Sha256Hex(body))
			{
				Reply(context, 400, "application/json", "{\"error\":\"The body does not match its hash\"}");
				return true;
			}
			JsonElement request = JsonDocument.Parse(body).RootElement;
			string zid = request.GetProperty("zid").ToString();
			Console.WriteLine("economy: " + path.Substring(at + EconomyPath.Length) + " (zid " + zid + ")");
			Dictionary<string, object> reply = new Dictionary<string, object>();
			int status = 200;
			lock (economyLock)
			{
				Dictionary<string, long> balances;
				if (!balancesByZid.TryGetValue(zid, out balances)) balancesByZid[zid] = balances = new Dictionary<string, long>();
				switch (path.Substring(at + EconomyPath.Length))
				{
					case "startup":
						reply["catalog"] = new Dictionary<string, object> { { "version", packages.Count.ToString() }, { "items", packages } };
						reply["balances"] = balances;
						break;
					case "transactions":
						List<string> committed = new List<string>();
						foreach (JsonElement transaction in request.GetProperty("transactions").EnumerateArray())
						{
							string id = transaction.GetProperty("id").GetString();
							if (committedTransactions.Contains(id) || Apply(balances, transaction.GetProperty("adjustments")))
							{
								committedTransactions.Add(id);
								committed.Add(id);
							}
						}
						reply["committed"] = committed;
						break;
					case "purchase":
						status = GrantPurchase(request, balances, reply);
						break;
					default:
						status = 404;
						reply["error"] = "Unknown economy action";
						break;
				}
			}
			Reply(context, status, "application/json", JsonSerializer.Serialize(reply));
			return true;
		}

		private int GrantPurchase(JsonElement request, Dictionary<string, long> balances, Dictionary<string, object> reply)
		{
			string sku = request.GetProperty("sku").GetString();
			string storeTransaction = request.GetProperty("transactionId").ToString();
			JsonElement receipt;
			Dictionary<string, object> package = packages.Find(delegate(Dictionary<string, object> p) { return (string)p["sku"] == sku; });
			if (package == null || !request.TryGetProperty("receipt", out receipt) || receipt.ValueKind != JsonValueKind.String
				|| !receipt.GetString().Contains("\"" + sku + "\"") || !committedTransactions.Add("store:" + storeTransaction))
			{
				reply["error"] = "The purchase is not granted";
				return 409;
			}
			List<object> adjustments = (List<object>)package["adjustments"];
			grantedPurchases[storeTransaction] = new KeyValuePair<string, long>(request.GetProperty("zid").ToString(), (long)((Dictionary<string, object>)adjustments[0])["amount"]);
			foreach (Dictionary<string, object> adjustment in adjustments)
			{
				long amount;
				balances.TryGetValue((string)adjustment["code"], out amount);
				balances[(string)adjustment["code"]] = amount + (long)adjustment["amount"];
			}
			reply["transaction"] = new Dictionary<string, object> { { "id", "store:" + storeTransaction }, { "date", DateTime.UtcNow.ToString("o") },
				{ "status", "Committed" }, { "reason", "purchase" }, { "adjustments", adjustments } };
			return 200;
		}

		private bool EconomyAjax(string action, JsonElement ajax, Dictionary<string, object> reply)
		{
			if (action == "getSaleItems")
			{
				List<object> items = new List<object>();
				lock (economyLock)
				{
					foreach (Dictionary<string, object> package in packages)
					{
						items.Add(new Dictionary<string, object> { { "id", package["sku"] }, { "name", package["name"] }, { "type", "chips" },
							{ "quantity", ((Dictionary<string, object>)((List<object>)package["adjustments"])[0])["amount"] }, { "dollars", package["price"] } });
					}
				}
				reply["ChipProductsResponse"] = new Dictionary<string, object> { { "products", new Dictionary<string, object> { { "chip_products", items }, { "ftb_rtl", items } } } };
				reply["GetTextsResponse"] = new Dictionary<string, object>();
				reply["buy_page_details"] = new Dictionary<string, object>();
				return true;
			}
			if (action != "chipPurchaseRequest" || !HasCredential(ajax)) return false;
			JsonElement id;
			KeyValuePair<string, long> granted;
			Dictionary<string, object> result = new Dictionary<string, object>();
			Dictionary<string, object> response = new Dictionary<string, object> { { "err", 0 }, { "res", result } };
			lock (economyLock)
			{
				if (ajax.TryGetProperty("transactionIdentifier", out id) && grantedPurchases.TryGetValue(id.ToString(), out granted))
				{
					grantedPurchases.Remove(id.ToString());
					response["err"] = 1;
					result["amount"] = granted.Value;
					result["total_chip"] = Balance(granted.Key, "chips");
					result["total_gold"] = Balance(granted.Key, "gold");
				}
				else
				{
					result["reject"] = true;
				}
			}
			reply["ChipPurchaseResponse"] = response;
			return true;
		}

		private static bool Apply(Dictionary<string, long> balances, JsonElement adjustments)
		{
			Dictionary<string, long> after = new Dictionary<string, long>(balances);
			foreach (JsonElement adjustment in adjustments.EnumerateArray())
			{
				if (adjustment.GetProperty("type").GetString() != "Currency") continue;
				string code = adjustment.GetProperty("code").GetString();
				long amount;
				after.TryGetValue(code, out amount);
				after[code] = amount + adjustment.GetProperty("amount").GetInt64();
				if (after[code] < 0) return false;
			}
			foreach (KeyValuePair<string, long> balance in after) balances[balance.Key] = balance.Value;
			return true;
		}

		private static string Sha256Hex(string text)
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in SHA256.HashData(Encoding.UTF8.GetBytes(text))) hex.Append(b.ToString("x2"));
			return hex.ToString();
		}
	}
}
