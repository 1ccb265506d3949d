/*
 * Base of the platform store fronts: the economy manager starts one for the platform, asks it for
 * the prices of the catalog's items, hands it each real-money purchase and closes the purchase with
 * it once the server has granted it. A store front reports each outcome back to the manager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Economy {
	public abstract class AbstractStoreFront : MonoBehaviour {
		public abstract void Initialize();
		public abstract void Startup();
		public abstract void UpdateItemPrices(List<string> itemSkus);
		public abstract void OnDestroy();
		public abstract void Purchase(Item item, Dictionary<string, object> additionalProperties, string trackingId);
		public abstract void ClosePurchase(RealMoneyPurchase purchase);
		public abstract void RestoreNonConsumablePurchases();
		public abstract void EnableLogging();
	}
}
