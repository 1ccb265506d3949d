/*
 * A component requiring a UILabel on its object, with a key and a label set in the inspector.
 */
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens.Settings
{
	[RequireComponent(typeof(UILabel))]
	public class VersionLabel: Behavior
	{
		#region inspector fields
		public string key;
		public UILabel label;
		#endregion

		public void Awake() {
		}
	}
}
