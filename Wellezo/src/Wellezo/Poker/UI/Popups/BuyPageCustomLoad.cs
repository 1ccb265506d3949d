using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.UI.Popups
{
	public class BuyPageCustomLoad : PopupCustomLoad
	{
		public BuyPagePopup buypagepopup;
		private PopupCustomLoad.PopupLoaded customLoadCompleteCallback;
		private GameObject buypagePopupInstance;

		public void Awake()
		{
		}

		/// <summary>
		/// Callback on each clean up when popup is fully completed to remove all event listeners and such
		/// </summary>
		public void OnDestroy()
		{
			this.buypagepopup.onBuyPageInitialized -= this.BuyPageInitialized;
			this.customLoadCompleteCallback = null;
		}

		/// <summary>
		/// Start to handle what is specific to custom load for this popup - get a component of interest and start listening for a specific event 
		/// and call the customLoadCompleteCallback once that happens to enable the buy page and close the loading screen.
		/// </summary>
		/// <param name="popupInstance">Popup instance.</param>
		/// <param name="popupLoaded">Popup loaded.</param>
		public override void DoCustomLoad(GameObject popupInstance, PopupCustomLoad.PopupLoaded popupLoaded)
		{
			this.buypagePopupInstance = popupInstance;
			this.customLoadCompleteCallback = popupLoaded;
			this.buypagepopup.onBuyPageInitialized += this.BuyPageInitialized;
		}

		private void BuyPageInitialized()
		{
			this.buypagepopup.onBuyPageInitialized -= this.BuyPageInitialized;
			this.customLoadCompleteCallback(this.buypagePopupInstance);
		}
	}
}
