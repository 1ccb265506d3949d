///----------------------------------------------------
/// File:		DismissButton.cs
/// Date:		January 12, 2014
/// 
/// Script that handles making any button a permanent dismiss button for popups.
///----------------------------------------------------

using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// This class takes in a dismiss button and the respective popup and manages the dismissing of the popup and the button.
	/// </summary>
	public class DismissButton : Behavior
	{
		public GameObject dismissButton;
		
		public Popup popupScript;

		/// <summary>
		/// Grab popup info & event delegate info
		/// </summary>	
		public void Start()
		{
		}

		/// <summary>
		/// Callback once the dismiss button is actually called.
		/// </summary>	
		private void PressCallback(GameObject go, bool isDown)
		{
		}
	}
}
