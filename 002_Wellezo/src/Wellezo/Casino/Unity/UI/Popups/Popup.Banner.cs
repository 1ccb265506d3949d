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
