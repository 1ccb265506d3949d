// Stand-in for the Windows store's in-app purchase API (Windows.ApplicationModel.Store), which only a
// Windows store app can reach. Billing is a service that is not rebuilt: every purchase answers
// NotPurchased, so nothing is ever paid. The listing answers the products asked for that the store
// knows, with their prices formatted in the store's culture. CurrentApp is the store, CurrentAppSimulator
// the simulator the app uses while it is tested; both answer through a StoreBackEnd.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Store
{
	public enum ProductPurchaseStatus { Succeeded, AlreadyPurchased, NotFulfilled, NotPurchased }

	public enum FulfillmentResult { Succeeded, NothingToFulfill, PurchasePending, PurchaseReverted, ServerError }

	public class ProductListing
	{
		public string ProductId { get; set; }
		public string Name { get; set; }
		public string FormattedPrice { get; set; }
	}

	public class ListingInformation
	{
		public IReadOnlyDictionary<string, ProductListing> ProductListings { get; set; }
	}

	public class PurchaseResults
	{
		public ProductPurchaseStatus Status { get; set; }
		public Guid TransactionId { get; set; }
		public string ReceiptXml { get; set; }
		public string OfferId { get; set; }
	}

	public class UnfulfilledConsumable
	{
		public string ProductId { get; set; }
		public Guid TransactionId { get; set; }
	}

	/// <summary>
	/// What the store answers: the products it sells, and a charge that never goes through.
	/// </summary>
	public class StoreBackEnd
	{
		/// <summary>The products the store sells: id to (name, price).</summary>
		public readonly Dictionary<string, KeyValuePair<string, decimal>> products = new Dictionary<string, KeyValuePair<string, decimal>>();
		public CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
		/// <summary>The purchases paid and not yet reported fulfilled.</summary>
		public readonly List<UnfulfilledConsumable> unfulfilled = new List<UnfulfilledConsumable>();

		/// <summary>Charges the player for a product; billing is not reachable here, so nothing is paid.</summary>
		protected virtual bool Charge(string productId)
		{
			return false;
		}

		public ListingInformation Listing(IEnumerable<string> productIds)
		{
			Dictionary<string, ProductListing> listings = new Dictionary<string, ProductListing>();
			foreach (string id in productIds)
			{
				KeyValuePair<string, decimal> product;
				if (products.TryGetValue(id, out product))
				{
					listings[id] = new ProductListing { ProductId = id, Name = product.Key, FormattedPrice = product.Value.ToString("C", culture) };
				}
			}
			return new ListingInformation { ProductListings = listings };
		}

		public PurchaseResults Purchase(string productId)
		{
			if (!products.ContainsKey(productId) || !Charge(productId))
			{
				return new PurchaseResults { Status = ProductPurchaseStatus.NotPurchased };
			}
			UnfulfilledConsumable paid = new UnfulfilledConsumable { ProductId = productId, TransactionId = Guid.NewGuid() };
			lock (unfulfilled) unfulfilled.Add(paid);
			return new PurchaseResults { Status = ProductPurchaseStatus.Succeeded, TransactionId = paid.TransactionId, OfferId = productId,
				ReceiptXml = "<Receipt><ProductReceipt ProductId=\"" + productId + "\" Id=\"" + paid.TransactionId + "\"/></Receipt>" };
		}

		public FulfillmentResult Fulfill(string productId, Guid transactionId)
		{
			lock (unfulfilled)
			{
				int removed = unfulfilled.RemoveAll(delegate(UnfulfilledConsumable c) { return c.ProductId == productId && c.TransactionId == transactionId; });
				return removed > 0 ? FulfillmentResult.Succeeded : FulfillmentResult.NothingToFulfill;
			}
		}

		public IReadOnlyList<UnfulfilledConsumable> Unfulfilled()
		{
			lock (unfulfilled) return new List<UnfulfilledConsumable>(unfulfilled);
		}
	}

	public static class CurrentApp
	{
		public static StoreBackEnd store = new StoreBackEnd();

		public static Task<ListingInformation> LoadListingInformationByProductIdsAsync(IEnumerable<string> productIds) { return Task.FromResult(store.Listing(productIds)); }
		public static Task<PurchaseResults> RequestProductPurchaseAsync(string productId) { return Task.FromResult(store.Purchase(productId)); }
		public static Task<FulfillmentResult> ReportConsumableFulfillmentAsync(string productId, Guid transactionId) { return Task.FromResult(store.Fulfill(productId, transactionId)); }
		public static Task<IReadOnlyList<UnfulfilledConsumable>> GetUnfulfilledConsumablesAsync() { return Task.FromResult(store.Unfulfilled()); }
	}

	public static class CurrentAppSimulator
	{
		public static StoreBackEnd store = new StoreBackEnd();

		public static Task<ListingInformation> LoadListingInformationByProductIdsAsync(IEnumerable<string> productIds) { return Task.FromResult(store.Listing(productIds)); }
		public static Task<PurchaseResults> RequestProductPurchaseAsync(string productId) { return Task.FromResult(store.Purchase(productId)); }
		public static Task<FulfillmentResult> ReportConsumableFulfillmentAsync(string productId, Guid transactionId) { return Task.FromResult(store.Fulfill(productId, transactionId)); }
		public static Task<IReadOnlyList<UnfulfilledConsumable>> GetUnfulfilledConsumablesAsync() { return Task.FromResult(store.Unfulfilled()); }
	}
}
