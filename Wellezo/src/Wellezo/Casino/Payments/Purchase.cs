using System;
using UnityEngine;

namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// This class represents a purchase transaction.
	/// </summary>
	public class Purchase
	{
		/// <summary>
		/// Represents the current state of a purchase transaction.
		/// </summary>
		public enum PurchaseState
		{
			/// <summary>
			/// The purchase transaction has been created.
			/// </summary>
			Created,

			/// <summary>
			/// The purchase was canceled by the user before the charge completed.
			/// </summary>
			Canceled,

			/// <summary>
			/// The purchase failed during the charge stage.
			/// </summary>
			PaymentFailed,

			/// <summary>
			/// The user has successfully paid for the purchase and the charge was approved.
			/// </summary>
			Paid,

			/// <summary>
			/// The purchase failed during the reward stage.
			/// </summary>
			GrantFailed,

			/// <summary>
			/// The user has been successfully granted the purchased product.
			/// </summary>
			Granted
		};
		
		private Product m_product;
		public Product product
		{
			get { return m_product; }
			private set { m_product = value; }
		}

		private PurchaseState m_purchaseState;
		public PurchaseState purchaseState
		{
			get { return m_purchaseState; }
			private set { m_purchaseState = value; }
		}

		private DateTime m_purchaseTime;
		public DateTime purchaseTime
		{
			get { return m_purchaseTime; }
			private set { m_purchaseTime = value; }
		}

		private uint m_quantity;
		public uint quantity
		{
			get { return m_quantity; }
			private set { m_quantity = value; }
		}

		private string m_receiptSignature;
		public string receiptSignature
		{
			get { return m_receiptSignature; }
			private set { m_receiptSignature = value; }
		}

		private string m_transactionId;
		public string transactionId
		{
			get { return m_transactionId; }
			private set { m_transactionId = value; }
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Payments.Purchase"/> class.
		/// </summary>
		/// <param name="product">Product associated with this purchase.</param>
		/// <param name="quantity">Product quantity.</param>
		public Purchase(Product product, uint quantity)
		{
			this.product = product;
			this.quantity = quantity;
			this.purchaseState = PurchaseState.Created;
			this.purchaseTime = DateTime.UtcNow;
		}
	}
}
