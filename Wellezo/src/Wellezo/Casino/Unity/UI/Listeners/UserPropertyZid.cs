/*
 * On Start, shows the user's zid on the attached UILabel when UserData.Instance exists; later
 * changes are not picked up.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Behavior = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Casino.Unity.UI.Listeners
{
	[RequireComponent(typeof(UILabel))]
	public class UserPropertyZid : Behavior
	{
		public void Start()
		{
			UserData userData = UserData.Instance;
			if (userData != null)
			{
				GetComponent<UILabel>().text = userData.zid.ToString();
			}
		}
	}
}
