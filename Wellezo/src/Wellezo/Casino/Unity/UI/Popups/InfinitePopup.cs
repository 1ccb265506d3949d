/*
 * A popup whose momentaryPopup is cleared after the base Start, and whose displayed and dismissed
 * events carry the shared empty argument instances.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class InfinitePopup : Popup
	{
		#region MonoBehaviour

		/// <summary>
		/// Called on first frame
		/// </summary>
		public override void Start()
		{
			base.Start();
			this.momentaryPopup = false;
		}

		#endregion

		protected override PopupDisplayedEventArgs OnDisplayed()
		{
			return PopupDisplayedEventArgs.EmptyInstance;
		}

		protected override PopupDismissedEventArgs OnDismissed()
		{
			return PopupDismissedEventArgs.EmptyInstance;
		}
	}
}
