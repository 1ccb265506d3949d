using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// A popup that covers the screen (a banner) hides the HUD while it shows, and brings it back when dismissed.
	/// </summary>
	public partial class PopupManager
	{
		private readonly List<HUDView> hiddenHuds = new List<HUDView>();

		public void EnableHud(bool enable)
		{
			if (!enable)
			{
				foreach (HUDView hud in Object.FindObjectsOfType<HUDView>())
				{
					hud.gameObject.SetActive(false);
					hiddenHuds.Add(hud);
				}
				return;
			}

			foreach (HUDView hud in hiddenHuds)
			{
				if (hud != null)
				{
					hud.gameObject.SetActive(true);
				}
			}
			hiddenHuds.Clear();
		}
	}
}
