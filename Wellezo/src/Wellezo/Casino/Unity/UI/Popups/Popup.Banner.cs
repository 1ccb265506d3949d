using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// What a banner shown by the popup controller sets on its popup: its text, the colour of the layer behind
	/// it and the seconds it stays.
	/// </summary>
	public abstract partial class Popup
	{
		/// <summary>
		/// Shows the banner popup of that prefab name, as a banner (no modal layer, at its place), and hands it on once shown.
		/// </summary>
		protected static void ShowBanner(string popupName, System.Action<GameObject> shown)
		{
			PopupConfig config = new PopupConfig();
			config.cleanupOnDismiss = true;
			config.showModalEffect = false;
			config.enableBlockLayer = false;
			config.isPositionPinned = true;
			ApplicationMonoBehaviour.popupController.Show(popupName, config, shown);
		}

		protected void DismissPopup()
		{
			Dismiss();
		}

		/// <summary>
		/// Dismisses the popup, then does what follows (e.g. shows the next popup).
		/// </summary>
		protected void DismissPopup(System.Action then)
		{
			Dismiss();
			then();
		}

		/// <summary>
		/// Shows the text in the popup's body.
		/// </summary>
		public void SetLabel(string text)
		{
			if (bodyLabel != null)
			{
				bodyLabel.text = text;
			}
		}

		/// <summary>
		/// Colours the popup's background, the layer that blocks the screen behind it.
		/// </summary>
		public void SetModalLayerColor(Color color)
		{
			UIWidget background = backgroundGameObject != null ? backgroundGameObject.GetComponent<UIWidget>() : null;
			if (background != null)
			{
				background.color = color;
			}
		}

		/// <summary>
		/// Dismisses the popup once the seconds have passed.
		/// </summary>
		public void DismissOnTimer(int seconds)
		{
			StartCoroutine(DismissAfter(seconds));
		}

		private IEnumerator DismissAfter(int seconds)
		{
			yield return new WaitForSeconds(seconds);
			Dismiss();
		}
	}
}
