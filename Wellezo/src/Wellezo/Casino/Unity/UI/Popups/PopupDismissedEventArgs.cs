/*
 * Carries how a popup was closed: the button index and object, optionally with entered text and
 * its input field, or a PopupReturnValue; each constructor fills one set and leaves the rest at
 * defaults.
 */
using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PopupDismissedEventArgs : EventArgs
	{	
		/// <summary>
		/// Null, so Popup's default OnDismissed hands listeners null arguments.
		/// </summary>
		public static PopupDismissedEventArgs EmptyInstance = null;
		public int buttonClicked { get; private set; }
		public GameObject button { get; private set; }
		public string text  { get; private set; }
		public UIInput textInput { get; private set; }
		public PopupReturnValue returnValue { get; private set; }
		
		public PopupDismissedEventArgs()
		{
			
		}
		
		public PopupDismissedEventArgs(int buttonClicked, GameObject button)
		{
			this.buttonClicked = buttonClicked;
			this.button = button;
		}

		public PopupDismissedEventArgs(int buttonClicked, GameObject button, string text, UIInput textInput)
		{
			this.buttonClicked = buttonClicked;
			this.button = button;
			this.text = text;
			this.textInput = textInput;
		}

		/// <summary>
		/// The other constructors leave returnValue at Ok, the enum's first value.
		/// </summary>
		public PopupDismissedEventArgs(PopupReturnValue returnValue)
		{
			this.returnValue = returnValue;
		}
	}

	/// <summary>
	/// How a popup was closed: done with (the default), or canceled.
	/// </summary>
	public enum PopupReturnValue
	{
		Ok,
		Canceled
	}
}
