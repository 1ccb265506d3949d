// Stand-in for the Zade ad SDK (namespace Zap; not the real SDK): the ad service is not rebuilt. It has no ad to show,
// so a select-ads call is answered at once with an error (no ads for the inventory asked for) and no ad ever arrives;
// the members are those the game calls.
using System;
using System.Collections.Generic;

namespace Zap
{
	public class ZAP
	{
		private static readonly ZAP instance = new ZAP();

		public static ZAP Instance
		{
			get { return instance; }
		}

		/// <summary>Asks for the ads of the call's inventory: there are none, so the call reports an error.</summary>
		public void RequestAd(string adSlotName, ZAPSelectAdsCall call)
		{
			if (call.OnError != null)
			{
				call.OnError(new AdError("no ads for " + adSlotName));
			}
		}

		public void InitializeMRAIDPopup(Ad ad)
		{
		}

		public void AssignMRAIDAd(string adSlotName, object mraidScreen)
		{
		}
	}

	/// <summary>A select-ads call for the listed inventory, answered through OnReceive or OnError.</summary>
	public class ZAPSelectAdsCall
	{
		public Action<Ad> OnReceive;
		public Action<AdError> OnError;

		public ZAPSelectAdsCall(List<InventoryToken> inventory)
		{
			this.Inventory = inventory;
		}

		public List<InventoryToken> Inventory { get; private set; }
	}

	/// <summary>An ad slot asked for, with the targeting values sent along.</summary>
	public class InventoryToken
	{
		public InventoryToken(string adSlotName, Dictionary<string, object> token)
		{
			this.AdSlotName = adSlotName;
			this.Token = token;
		}

		public string AdSlotName { get; private set; }

		public Dictionary<string, object> Token { get; private set; }
	}

	public class AdError
	{
		public AdError(string errorMessage)
		{
			this.ErrorMessage = errorMessage;
		}

		public string ErrorMessage { get; private set; }

		public override string ToString()
		{
			return this.ErrorMessage;
		}
	}

	public class AdSlot
	{
		public string Name;
	}

	/// <summary>The tracking values of an ad: the app it comes from and the banner's id.</summary>
	public class ZadeAdZTrackData
	{
		public string SourceApp;
		public string TargetID;
	}

	/// <summary>An ad as the service would deliver it; the stand-in never has one.</summary>
	public class Ad
	{
		public AdSlot AdSlot = new AdSlot();
		public string AdTag;
		public bool IsMRAID;
		public string ClickTrackURL;
		public ZadeAdZTrackData ZTrackData = new ZadeAdZTrackData();

		public void Redirect()
		{
		}

		public object LoadMRaidScreen()
		{
			return null;
		}
	}

	/// <summary>The reward an ad grants once watched: its amount.</summary>
	public class AdCredit
	{
		public int Amount;
	}

	/// <summary>What the service reports about a shown ad.</summary>
	public interface AdDelegate
	{
		void onDisplayed(Ad ad);

		void onDismissed(Ad ad);

		void onFailedToDisplay(Ad ad);

		void credit(Ad ad, AdCredit credit);
	}
}
