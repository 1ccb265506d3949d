namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// An item offered for purchase. The purchase handlers name its product type; nothing in the
	/// tree names the types yet.
	/// </summary>
	public class PurchaseableItem
	{
		public enum ProductType
		{
		}
	}
}
