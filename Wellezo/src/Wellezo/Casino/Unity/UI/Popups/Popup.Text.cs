using UnityEngine;
using Wellezo.Casino.Localization;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract partial class Popup
	{
		/// <summary>
		/// Finds the popup's label of the object name and shows the key's text in it; null when there is none.
		/// </summary>
		protected UILabel FindTextMeshWithKey(string key, string labelName)
		{
			foreach (UILabel label in GetComponentsInChildren<UILabel>(true))
			{
				if (label.name == labelName)
				{
					label.text = LocalizationService.Get(key);
					return label;
				}
			}
			return null;
		}
	}
}
