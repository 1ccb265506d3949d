using Wellezo.Casino.Network;

namespace Wellezo.Casino.Payments
{
	public class PaymentVerificationRequest : AjaxRequest
	{
		/// <summary>
		/// The transaction identifier key.
		/// </summary>
		public const string TransactionIdentifierKey = "transactionIdentifier";
		
		/// <summary>
		/// Specifies the ios transaction to send to the server.
		/// </summary>
		public const string IosTransactionKey = "iosTransaction";
		
		/// <summary>
		/// Specifies the android transaction to send to the server.
		/// </summary>
		public const string AndroidTransactionKey = "androidTransaction";
		
		/// <summary>
		/// windows transaction key.
		/// </summary>
		public const string WindowsTransactionKey = "windowsTransaction";
		
		/// <summary>
		/// Server verification key.
		/// </summary>
		public const string SignatureKey = "signature";
		
		/// <summary>
		/// Indicates if this purchase is a twice is nice type purchase.
		/// </summary>
		public const string TwiceIsNiceKey = "isTwiceIsNice";

		/// <summary>
		/// Asks the server to verify a store transaction's receipt and grant what it bought.
		/// </summary>
		public PaymentVerificationRequest(string action, string transactionIdentifier, string transactionKey, string receipt, string signature, bool twiceIsNice) : base(action)
		{
			this.AddParameter(TransactionIdentifierKey, transactionIdentifier);
			this.AddParameter(transactionKey, receipt);
			this.AddParameter(SignatureKey, signature);
			this.AddParameter(TwiceIsNiceKey, twiceIsNice);
		}
	}
}
