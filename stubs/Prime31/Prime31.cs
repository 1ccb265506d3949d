// Stand-in for the Prime31 store kit plug-ins (not the plug-ins): the product and transaction kinds the game's
// Prime31 stores name. The plug-ins talk to the device's billing, which is not rebuilt; no purchase is made here.
namespace Prime31
{
	/// <summary>A product the store sells: its id, title, price text and currency.</summary>
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
		public string currencyCode;
	}

	/// <summary>A store kit transaction: the product bought and the receipt.</summary>
	public class StoreKitTransaction
	{
		public string productIdentifier;
		public string transactionIdentifier;
		public string base64EncodedTransactionReceipt;
	}
}
