/*
 * On Start, fills the attached UILabel with UniqueIdFactory.UniqueDeviceId as text, but only when
 * UserData.Instance exists; it is never refreshed afterwards.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Core.Util;
using Behavior = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Casino.Unity.UI.Listeners
{
	[RequireComponent(typeof(UILabel))]
	public class UserPropertyDeviceId : Behavior
	{
		public void Start()
		{
			UserData userData = UserData.Instance;
			if (userData != null)
			{
				GetComponent<UILabel>().text = UniqueIdFactory.UniqueDeviceId.ToString();
			}
		}
	}
}
