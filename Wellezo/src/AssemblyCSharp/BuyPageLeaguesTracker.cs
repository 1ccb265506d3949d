/*
 * Component that holds a buy page popup reference, with Unity lifecycle hooks, a handler shaped
 * like the popup-displayed event, and a private method for the leagues buy page stat.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;



namespace AssemblyCSharp
{
	public class BuyPageLeaguesTracker : Wellezo.Casino.Unity.Behavior
	{

		public Wellezo.Poker.UI.Popups.BuyPagePopup buyPagePopup;
		// Use this for initialization
		public void Start()
		{
		}

		#region Clean up
		public void OnDestroy()
		{
		}
		#endregion

		#region Wellezo.Casino.Unity.UI.Popups.Popup Event Handler
		private void OnBuyPageDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
		}
		#endregion

		#region Private Methods
		private void TrackLeaguesBuyPageStat()
		{
		}
		#endregion
	}
}
