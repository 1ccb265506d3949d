/*
 * A popup with left and right buttons and a cancel action. Each raises its own event with the
 * sender, the button object and an index: 0 for left, 1 for right, and -1 with no button for
 * cancel. An event with no subscribers is skipped.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class TwoButtonPopup : Popup
	{

		public const int LeftButtonClicked = 0;
		public const int RightButtonClicked = 1;

		public GameObject leftButton;
		public GameObject rightButton;

		private int buttonIndex;
		private GameObject button;
		
		public event ButtonClicked leftButtonClicked;
		public event ButtonClicked rightButtonClicked;
		public event ButtonClicked cancelClicked;

		public void OnLeftButtonClick()
		{
			if (leftButtonClicked != null)
			{
				leftButtonClicked(this, leftButton, LeftButtonClicked);
			}
		}

		public void OnRightButtonClick()
		{
			if (rightButtonClicked != null)
			{
				rightButtonClicked(this, rightButton, RightButtonClicked);
			}
		}

		public void OnCancelClick()
		{
			if (cancelClicked != null)
			{
				cancelClicked(this, null, -1);
			}
		}
	}
}
