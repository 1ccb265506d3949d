/*
 * Mirrors one named int of UserData onto a UILabel as a plain number, and unhooks from
 * IntInfoChanged when destroyed.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Behavior = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Casino.Unity.UI.Listeners
{
	[RequireComponent(typeof(UILabel))]
	public class UserPropertyInt : Behavior
	{
		public string propertyName;

		public UILabel label;

		private UserData userData;

		public void Awake()
		{
		}

		public void OnDestroy()
		{
			if (userData != null)
			{
				userData.IntInfoChanged -= OnPlayerInfoChanged;
			}
		}

		public void OnPlayerInfoChanged(UserData user, string propertyName, int oldValue, int newValue)
		{
			// Unity's == reports a destroyed component as null, so events that arrive late are
			// dropped.
			if (!(this == null) && base.enabled && propertyName == this.propertyName)
			{
				label.text = newValue.ToString();
			}
		}
	}
}
