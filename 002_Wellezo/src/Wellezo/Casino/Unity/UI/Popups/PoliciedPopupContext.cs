using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PoliciedPopupContext : PopupContext
	{
		public PopupPolicy[] policies;
	
		public override void OnPopupDisplayActionTaken (Popup popup, DisplayAction action)
		{
			foreach (PopupPolicy policy in policies)
			{
				policy.OnPopupDisplayActionTaken(popup, action);
			}
		}
	}
}
