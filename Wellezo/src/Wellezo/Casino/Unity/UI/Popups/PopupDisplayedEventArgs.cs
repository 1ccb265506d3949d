/*
 * Arguments for a popup's displayed event; EmptyInstance is null.
 */
using UnityEngine;
using System;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class PopupDisplayedEventArgs : EventArgs
	{
		public static PopupDisplayedEventArgs EmptyInstance = null;
	}
}
