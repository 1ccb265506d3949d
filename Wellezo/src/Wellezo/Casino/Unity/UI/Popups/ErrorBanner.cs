using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The banner that tells of an error, shown from its prefab.
	/// </summary>
	public class ErrorBanner : BannerPopup
	{
		public const string PrefabName = "ErrorBanner";

		public static GameObject ShowPopup()
		{
			return ShowPopup(PrefabName);
		}
	}
}
