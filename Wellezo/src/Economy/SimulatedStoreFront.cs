/*
 * A test storefront that derives from AbstractStoreFront and has the same overrides as the
 * platform versions but declares no native bindings. It therefore needs no store library and can
 * stand in through the base type wherever a real storefront would be used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class SimulatedStoreFront : AbstractStoreFront
	{
		private const string LOG_TAG = "SIMULATED_STOREFRONT";
		private static SimulatedStoreFront instance = null;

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


		public override void OnDestroy()
		{
		}
		
		
		public override void Purchase(Item item, Dictionary<string, object> additionalProperties, string trackingId)
		{
		}
		
		public override void ClosePurchase(RealMoneyPurchase purchase)
		{
		}
		
		public override void UpdateItemPrices(List<string> itemSkus)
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
