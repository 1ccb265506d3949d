using System.Linq;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class OpenPopupOnPress : Behavior
	{
		public string popupName;

		// Defaults to 'false' because there might be cases
		// where the popup isn't destroyed but instead hidden
		// or whatever. Most cases should be one shot popups
		// unless there are multiple instances in the scene
		// already for reasons like tooltips
		public bool isOneShot;

		// No use of instanceid. Since this relies on the local
		// name of the popup, using the instance id is not helpful
		// since an instance is not an identifier but rather just
		// an instance. However, more documentation on proper usage
		// and intent would be required, as this is more of a primer
		// for popup usage from triggers.
		private void OnPress(bool isDown)
		{
			if (isDown)
			{
				Popup popup = GetComponentInChildren<Popup>();
				if (isOneShot && popup != null)
				{
					Debug.LogError("[OpenPopupOnPress] Popup has been marked as 'oneShot' but additional instance requested - popup: " + popupName + " | game object: " + gameObject.name);
					return;
				}

				// Create it
				PopupFactory.Instance.CreatePopup(popupName, popupInstance =>
				{
					popupInstance.transform.parent = gameObject.transform;
					
					popupInstance.transform.localScale = Vector3.one;
					popupInstance.transform.localPosition = Vector3.zero;
				});
			}
		}
	}
}
