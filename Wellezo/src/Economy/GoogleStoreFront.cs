/*
 * A Google-store subclass of AbstractStoreFront that overrides the same store operations as the
 * other storefronts. Because the set of overrides is the same, callers that work through the base
 * type can use it unchanged, whichever store is in use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy
{
	public class GoogleStoreFront : AbstractStoreFront
	{
		private static GoogleStoreFront instance = null;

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
