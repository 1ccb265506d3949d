using System;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// A message popup's button click: which button (the popup's button constants) and the kind of message shown
	/// (Popup.messageType).
	/// </summary>
	public class PopupButtonClickedEventArgs : EventArgs
	{
		public int buttonIndex { get; private set; }
		public int messageType { get; private set; }

		public PopupButtonClickedEventArgs(int buttonIndex, int messageType)
		{
			this.buttonIndex = buttonIndex;
			this.messageType = messageType;
		}
	}
}
