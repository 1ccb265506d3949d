/*
 * Concrete ad provider built on the Tapjoy SDK. It is constructed from a TapjoyAdNetworkData and
 * overrides the base Initialize, ShowVideo and Dispose(bool). It also implements ITapjoyEvent,
 * whose six methods each receive the TapjoyEvent concerned. Option keys come in two sets,
 * lowercase names for Android and TJC_OPTION_ names for iOS, matching the per-platform fields of
 * the settings object. Private Handle methods cover connect, tap points, full-screen ads, video
 * and view open or close outcomes.
 */
using System.Collections.Generic;
using Wellezo.Casino.Auth;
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

		/// <summary>
		/// Whether the ad service said it has content for the event.
		/// </summary>
		private bool videoAvailable;

		public TapjoyAdNetwork(TapjoyAdNetworkData data)
		{
			this.tapjoyData = data;
		}

		private void AddEventHandlers()
		{
			TapjoyPlugin.connectCallSucceeded += this.HandleTapjoyConnectSuccess;
			TapjoyPlugin.connectCallFailed += this.HandleTapjoyConnectFailed;
		}

		private void RemoveEventHandlers()
		{
			TapjoyPlugin.connectCallSucceeded -= this.HandleTapjoyConnectSuccess;
			TapjoyPlugin.connectCallFailed -= this.HandleTapjoyConnectFailed;
		}

		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				this.RemoveEventHandlers();
				this.directPlayEvent = null;
				this.disposed = true;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Connects to the ad service with the app's id and key (the non-iOS options).
		/// </summary>
		public override void Initialize()
		{
			this.AddEventHandlers();
			Dictionary<string, object> options = new Dictionary<string, object>();
			options[AndroidEnableLoggingKey] = this.tapjoyData.enableAndroidLogging;
			User user = CasinoApp.Instance == null ? null : CasinoApp.Instance.user;
			if (user != null && user.userData != null)
			{
				options[AndroidUserIdKey] = user.userData.zid;
			}
			AdNetwork.TrackAdQuerySent();
			TapjoyPlugin.RequestTapjoyConnect(this.tapjoyData.androidAppId, this.tapjoyData.androidSecretKey, options);
		}

		public override bool IsV4VCVideoAvailable()
		{
			return this.videoAvailable;
		}

		/// <summary>
		/// The parameter name differs from the base declaration (showAdNetworkResultPopup), and
		/// named arguments bind to whichever name the caller's static type declares.
		/// </summary>
		public override void ShowVideo(bool showResultPopup)
		{
			if (!this.IsV4VCVideoAvailable())
			{
				this.VideoFinished(false);
				return;
			}
			this.videoAvailable = false;
			this.VideoStarted();
		}

		private void HandleTapjoyConnectSuccess()
		{
			this.directPlayEvent = new ZTapjoyEvent();
			this.directPlayEvent.isStreaming = this.tapjoyData.isStreaming;
		}

		/// <summary>
		/// Without the ad service there is no video for the event.
		/// </summary>
		private void HandleTapjoyConnectFailed()
		{
			AdNetwork.TrackAdNetworkFailure(false);
			this.videoAvailable = false;
			this.AdAvailabilityChanged(false, this.tapjoyData.eventName);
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
			this.V4VCResult(true, this.tapjoyData.eventName, amount);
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
			AdNetwork.TrackAdQuerySucceeded();
			this.videoAvailable = contentIsAvailable;
			this.AdAvailabilityChanged(contentIsAvailable, this.tapjoyData.eventName);
		}

		public void ContentIsReady(TapjoyEvent tapjoyEvent, int status)
		{
		}

		public void SendEventFailed(TapjoyEvent tapjoyEvent, string error)
		{
			AdNetwork.TrackAdQueryFailed();
			this.videoAvailable = false;
			this.AdAvailabilityChanged(false, this.tapjoyData.eventName);
		}

		public void ContentDidAppear(TapjoyEvent tapjoyEvent)
		{
		}

		public void ContentDidDisappear(TapjoyEvent tapjoyEvent)
		{
			this.VideoFinished(true);
		}

		public void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request)
		{
		}
	}
}
