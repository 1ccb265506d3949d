/*
 * Concrete ad provider built on the Tapjoy SDK. It is constructed from a TapjoyAdNetworkData and
 * overrides the base Initialize, ShowVideo and Dispose(bool). It also implements ITapjoyEvent,
 * whose six methods each receive the TapjoyEvent concerned. Option keys come in two sets,
 * lowercase names for Android and TJC_OPTION_ names for iOS, matching the per-platform fields of
 * the settings object. Private Handle methods cover connect, tap points, full-screen ads, video
 * and view open or close outcomes.
 */
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.AdNetwork
{
	public class TapjoyAdNetwork : AdNetwork, ITapjoyEvent
	{
		private const string AndroidEnableLoggingKey = "enable_logging";

		private const string AndroidUserIdKey = "user_id";

		private const string AndroidSegmentationParamsKey = "segmentation_params";

		private const string IOSEnableLoggingKey = "TJC_OPTION_ENABLE_LOGGING";

		private const string IOSUserIdKey = "TJC_OPTION_USER_ID";

		/// <summary>
		/// This key and the MAC-address key are iOS options with no Android counterpart here.
		/// </summary>
		private const string IOSDisableGenericErrorAlertKey = "TJC_OPTION_DISABLE_GENERIC_ERROR_ALERT";

		private const string IOSSegmentationParamsKey = "TJC_OPTION_SEGMENTATION_PARAMS";

		private const string IOSCollectMacAddress = "TJC_OPTION_COLLECT_MAC_ADDRESS";

		/// <summary>
		/// Typed as the ZTapjoyEvent subclass, which adds a streaming flag and StreamVideo on top
		/// of TapjoyEvent.
		/// </summary>
		private ZTapjoyEvent directPlayEvent;

		private TapjoyAdNetworkData tapjoyData;

		/// <summary>
		/// Separate from the base class's flag, which is private to AdNetwork.
		/// </summary>
		private bool disposed;

		public TapjoyAdNetwork(TapjoyAdNetworkData data)
		{
		}

		private void AddEventHandlers()
		{
		}

		private void RemoveEventHandlers()
		{
		}

		protected override void Dispose(bool disposing)
		{
		}

		public override void Initialize()
		{
		}

		/// <summary>
		/// The parameter name differs from the base declaration (showAdNetworkResultPopup), and
		/// named arguments bind to whichever name the caller's static type declares.
		/// </summary>
		public override void ShowVideo(bool showResultPopup)
		{
		}

		private void HandleTapjoyConnectSuccess()
		{
		}

		private void HandleTapjoyConnectFailed()
		{
		}

		/// <summary>
		/// The tap-point success handlers that take an int receive the amount, while their failure
		/// counterparts take nothing.
		/// </summary>
		private void HandleGetTapPointsSucceeded(int amount)
		{
		}

		private void HandleGetTapPointsFailed()
		{
		}

		private void HandleSpendTapPointsSucceeded(int amount)
		{
		}

		private void HandleSpendTapPointsFailed()
		{
		}

		private void HandleAwardTapPointsSucceeded()
		{
		}

		private void HandleAwardTapPointsFailed()
		{
		}

		private void HandleTapPointsEarned(int amount)
		{
		}

		private void HandleGetFullScreenAdSucceeded()
		{
		}

		private void HandleGetFullScreenAdFailed()
		{
		}

		private void HandleVideoAdStarted()
		{
		}

		private void HandleVideoAdFailed()
		{
		}

		private void HandleVideoAdCompleted()
		{
		}

		/// <summary>
		/// The view open and close handlers receive which TapjoyViewType changed.
		/// </summary>
		private void HandleViewOpened(TapjoyViewType tapjoyViewType)
		{
		}

		private void HandleViewClosed(TapjoyViewType tapjoyViewType)
		{
		}

		private void HandleShowOffersFailed()
		{
		}

		/// <summary>
		/// The ITapjoyEvent members are public because implicit interface implementations must be.
		/// </summary>
		public void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable)
		{
		}

		public void ContentIsReady(TapjoyEvent tapjoyEvent, int status)
		{
		}

		public void SendEventFailed(TapjoyEvent tapjoyEvent, string error)
		{
		}

		public void ContentDidAppear(TapjoyEvent tapjoyEvent)
		{
		}

		public void ContentDidDisappear(TapjoyEvent tapjoyEvent)
		{
		}

		public void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request)
		{
		}
	}
}
