/*
 * Binds an AbstractStoreFront subclass to native store functions that are linked into the iOS
 * player, with one extern for each store operation next to the matching override. Every extern
 * takes and returns only strings, so item lists, purchase properties and the answer on whether
 * payments are possible all cross the native boundary as text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Economy
{
	public class AppleStoreFront : AbstractStoreFront
	{

#region Apple Interface

		/// <summary>
		/// The "__Internal" library name makes the runtime look up these functions in the app's own
		/// statically linked binary rather than in a separate library.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_initialize(string callbackObjectName, string storeFrontType);

		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_startup();
		
		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_destroy();

		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_fetchItemInfo(string itemSkus);

		/// <summary>
		/// Purchase receives its extra properties as a dictionary, so they must be turned into this
		/// one string before this call.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_purchase(string itemSku, string variantCode, string additionalProperties, string trackingId);
		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_closePurchase(string transactionIdentifier);

		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_restorePurchases();

		[DllImport("__Internal")]
		private static extern void _WellezoEconomy_AppleStoreFront_enableLogging();

		/// <summary>
		/// The marshaler copies a returned string and then frees the native buffer, so the native
		/// side must return heap memory.
		/// </summary>
		[DllImport("__Internal")]
		private static extern string _WellezoEconomy_AppleStoreFront_canMakePayments();
	
#endregion // Apple Interface

		private static AppleStoreFront instance = null;

		#region -----Unity Life Cycle

		#endregion // Unity Life Cycle

		#region -----Public Interface
		
		#region -----Selectors

		#endregion // Selectors

		#region -----Mutators
		public override void Initialize()
		{
		}
			

		public override void Startup()
		{
		}

		public override void UpdateItemPrices(List<string> itemSkus)
		{
		}




		public override void OnDestroy()
		{
		}

		public override void Purchase(Item item, Dictionary<string, object> additionalProperties, string trackingId)
		{
		}

		public override void ClosePurchase(RealMoneyPurchase purchase)
		{
		}
		#endregion // Mutators

		public override void RestoreNonConsumablePurchases()
		{

		}

		public override void EnableLogging()
		{

		}
	}

	#endregion // Public Interface

}
