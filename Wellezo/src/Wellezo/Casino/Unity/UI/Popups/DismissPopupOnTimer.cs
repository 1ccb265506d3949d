/*
 * Dismisses a popup once the popup's own timer passes displayDuration seconds beyond the moment
 * Start ran, then turns itself off; if no popup is set or found by Popup.FindClosest, it stays
 * disabled and Update never runs.
 */
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class DismissPopupOnTimer : Behavior
	{
		public float displayDuration; // Duration in seconds to show popup to the user
		public Popup popupToDismissOnTimer;
		
		private float endTime;
		
		public void Start()
		{
			if (popupToDismissOnTimer == null)
			{
				// Find the popup associated with this dialog
				popupToDismissOnTimer = Popup.FindClosest(gameObject);
			}

			if(popupToDismissOnTimer != null)
			{
				// Example: timer at 12.0 with displayDuration 5 gives endTime 17.0, and Update
				// calls DismissOnTimer on the first frame the timer reads 17.0 or more.
				endTime = popupToDismissOnTimer.Timer.CurrentTime + displayDuration;
			}

			enabled = popupToDismissOnTimer != null;
		}
		
		private void Update()
		{   
			if(endTime <= 0)
			{
				enabled = false;
			}
			else 
			{
				if(popupToDismissOnTimer.Timer.CurrentTime >= endTime)
				{
					enabled = false;
					popupToDismissOnTimer.DismissOnTimer();
				}
			}
		}
	}
}
