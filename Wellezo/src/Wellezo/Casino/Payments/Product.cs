namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A model class that represents a product in the app store catalog.
	/// </summary>
	public class Product
	{
		private IPurchaseable m_purchaseable;
		public IPurchaseable purchaseable
		{
			get { return m_purchaseable; }
			private set { m_purchaseable = value; }
		}

		private string m_sku;
		public string sku
		{
			get { return m_sku; }
			private set { m_sku = value; }
		}

		private string m_name;
		public string name
		{
			get { return m_name; }
			private set { m_name = value; }
		}

		private Price m_price;
		public Price price
		{
			get { return m_price; }
			private set { m_price = value; }
		}

		private Price m_unlocalizedPrice;
		public Price unlocalizedPrice
		{
			get { return m_unlocalizedPrice; }
			private set { m_unlocalizedPrice = value; }
		}

		private Price m_originalPrice;
		public Price originalPrice
		{
			get { return m_originalPrice; }
			private set { m_originalPrice = value; }
		}

		private Price m_unlocalizedOriginalPrice;
		public Price unlocalizedOriginalPrice
		{
			get { return m_unlocalizedOriginalPrice; }
			private set { m_unlocalizedOriginalPrice = value; }
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Product"/> class.
		/// </summary>
		/// <param name="purchaseable">Item associated with this product.</param>
		/// <param name="sku">App store SKU.</param>
		/// <param name="name">Name.</param>
		/// <param name="price">Price.</param>
		/// <param name="unlocalizedPrice">Unlocalized price.</param>
		/// <param name="originalPrice">Original price.</param>
		/// <param name="unlocalizedOriginalPrice">Original unlocalized price.</param>
		public Product(IPurchaseable purchaseable, string sku, string name, Price price, Price unlocalizedPrice, Price originalPrice, Price unlocalizedOriginalPrice)
		{
			this.purchaseable = purchaseable;
			this.sku = sku;
			this.name = name;
			this.price = price;
			this.unlocalizedPrice = unlocalizedPrice;
			this.originalPrice = originalPrice;
			this.unlocalizedOriginalPrice = unlocalizedOriginalPrice;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Product"/> class.
		/// </summary>
		/// <param name="purchaseable">Item associated with this product.</param>
		/// <param name="sku">App store SKU.</param>
		/// <param name="name">Name.</param>
		/// <param name="price">Price.</param>
		/// <param name="unlocalizedPrice">Unlocalized price.</param>
		public Product(IPurchaseable purchaseable, string sku, string name, Price price, Price unlocalizedPrice)
		{
			this.purchaseable = purchaseable;
			this.sku = sku;
			this.name = name;
			this.price = price;
			this.unlocalizedPrice = unlocalizedPrice;
			this.originalPrice = price;
			this.unlocalizedOriginalPrice = unlocalizedPrice;
		}
	}
}
