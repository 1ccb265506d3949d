namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// A representation of a monetary amount and its associated currency code.
	/// </summary>
	public class Price
	{
		private double m_price;
		public double price
		{
			get { return m_price; }
			private set { m_price = value; }
		}

		private string m_currencyCode;
		public string currencyCode
		{
			get { return m_currencyCode; }
			private set { m_currencyCode = value; }
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Price"/> class.
		/// </summary>
		/// <param name="price">Price.</param>
		/// <param name="currencyCode">Currency code.</param>
		public Price(double price, string currencyCode)
		{
			this.price = price;
			this.currencyCode = currencyCode;
		}

		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Price"/> class.
		/// </summary>
		/// <param name="price">Price.</param>
		public Price(Economy.Price price)
		{
			this.price = (double)price.Value;
			this.currencyCode = price.CurrencyCode;
		}
	}
}
