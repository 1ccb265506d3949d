// Stand-in for the game's web back end, the customized sale (not the real server):
//  - Ajax "getCustomizedSale": the catalog's packages as the sale's "packages" (each with its "imageUrls" main image)
//    (a placeholder under the server's /images/sale/) and "saleDetails" {"title", "body", "otherOffers"}, the texts the sale shows;
//    an empty catalog answers no packages: then there is no sale, and the Get Chips button shows the buy page.
using System.Collections.Generic;

namespace WebServer
{
	public partial class WebBackEnd
	{
		private bool CustomizedSaleAjax(string action, Dictionary<string, object> reply)
		{
			if (action != "getCustomizedSale") return false;
			List<object> items = new List<object>();
			lock (economyLock)
			{
				foreach (Dictionary<string, object> package in packages)
				{
					items.Add(new Dictionary<string, object> { { "id", package["sku"] }, { "name", package["name"] }, { "type", "chips" },
						{ "quantity", ((Dictionary<string, object>)((List<object>)package["adjustments"])[0])["amount"] }, { "dollars", package["price"] },
						{ "imageUrls", new Dictionary<string, object> { { "main", new Dictionary<string, object> { { "default", baseUrl + "/images/sale/" + package["sku"] + ".png" } } } } } });
				}
			}
			reply["packages"] = items;
			reply["saleDetails"] = new Dictionary<string, object> { { "title", "Chip Sale" }, { "body", "More chips for your money, for a short time" },
				{ "otherOffers", "No thanks, show me other offers" } };
			return true;
		}
	}
}
