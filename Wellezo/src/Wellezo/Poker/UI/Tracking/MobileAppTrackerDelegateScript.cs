/*
 * Declares two public string constants, a channel name and a login action, next to Awake and two
 * callbacks that each take one string, one for success and one for failure; every method body is
 * empty.
 */
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;

//*Ztrack stuff
namespace Wellezo.Poker.UI.Tracking
{
	public class MobileAppTrackerDelegateScript: Behavior
	{
		public const string Channel = "MobileAppTrackerDelegate";
		public const string loginAction = "login";
		
		#region monobehavior methods
		private void Awake() {
        }
		#endregion

		#region MAT callbacks
        public void trackerDidSucceed(string data) {
        }

		private void trackerDidFail(string error) {
        }
		#endregion
	}
}
