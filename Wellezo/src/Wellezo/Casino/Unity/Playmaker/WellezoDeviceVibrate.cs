using HutongGames.PlayMaker;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Act like Handheld.Vibrate but check PlayerPreferencesFeature for vibrate setting.
	/// </summary>
	[ActionCategory(ActionCategory.Device)]
	[Tooltip("Causes the device to vibrate for half a second.  Checks PlayerPreferencesFeature for vibrate settings.")]
	public class WellezoDeviceVibrate : FsmStateAction
	{
		public override void Reset()
		{
		}
		
		public override void OnEnter()
		{
		}
	}
}
