using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class CompareStatsPopup : Popup
	{
		/// <summary>
		/// Commands the popup to close.
		/// </summary>
		public void OnCancelClick()
		{
		}
	}
}
