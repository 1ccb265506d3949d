/*
 * A BannerPopup with a serialized reconnection banner controller. Its Awake hides the base Awake
 * with new, while OnDestroy overrides.
 */
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{
	public class ReconnectBanner : BannerPopup
	{
		[UnityEngine.SerializeField]
		private Wellezo.Poker.UI.Disconnect.ReconnectionBannerController controller;

		public new void Awake()
		{
		}

		public override void OnDestroy()
		{
		}

		private void OnReadyToDismiss()
		{
		}
	}
}
