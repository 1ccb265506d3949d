using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// Shows a popup by its prefab's name and hands back the shown instance (the debug screen's test popups), and goes to a
	/// destination from a popup.
	/// </summary>
	public abstract partial class Popup
	{
		public static GameObject ShowPopup(string popupName)
		{
			GameObject shown = null;
			ApplicationMonoBehaviour.popupController.Show(popupName, new PopupConfig(), instance => shown = instance);
			return shown;
		}

		/// <summary>
		/// Goes to the destination through the navigation controller.
		/// </summary>
		protected void GoToDestination(string destination, object data)
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(destination, data);
		}
	}
}
