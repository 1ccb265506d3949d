/*
 * Acts as a Unity component that implements the economy listener interface and holds a second
 * economy listener, assigned through a write-only property. The interface covers transaction
 * results, several purchase outcomes, restoring non-consumable purchases, and sync success or
 * failure.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Economy
{
	public class MobileEconomyListenerProxy : MonoBehaviour, EconomyListener
	{
		private const string LOG_TAG = "MOBILE_ECONOMY_LISTENER_PROXY";

		private EconomyListener listener;

		public EconomyListener Listener {
			set {
				listener = value;
			}
		}

		/// <summary>
		/// Transaction callbacks receive the whole TransactionRecord. Purchase callbacks are
		/// identified by item SKU until OnPurchaseFinished, which supplies the completed
		/// RealMoneyPurchase.
		/// </summary>
		public void OnTransactionFailed (TransactionRecord transactionRecord, EconomyErrorCode errorCode, string message)
		{
		}

		public void OnTransactionWarning (TransactionRecord transactionRecord)
		{
		}

		public void OnTransactionFinished (TransactionRecord transactionRecord)
		{
		}

		public void OnRestoreNonConsumablePurchasesError (EconomyErrorCode errorCode, string message)
		{
		}

		public void OnRestoreNonConsumablePurchasesInitiated ()
		{
		}

		/// <summary>
		/// Alongside the error code and message, purchase errors carry a string-to-string map of
		/// extra details.
		/// </summary>
		public void OnPurchaseError (string itemSku, EconomyErrorCode errorCode, string message, Dictionary<string, string> additionalDetails)
		{
		}

		public void OnPurchaseSuccessPendingGrant (string itemSku)
		{
		}

		public void OnPurchaseCancel (string itemSku)
		{
		}

		public void OnPurchaseWarning (string itemSku)
		{
		}

		public void OnPurchaseFinished (RealMoneyPurchase purchase)
		{
		}

		public void OnSyncFailed (EconomyErrorCode errorCode, string message)
		{
		}

		/// <summary>
		/// fullSync distinguishes a full sync from a partial one.
		/// </summary>
		public void OnSync (bool fullSync)
		{
		}

		public void OnPurchasePendingApproval (string itemSku)
		{
		}
	}
}
