/*
 * Drives the watch-to-earn prompt popup. Display requests a feature, creates the popup and hooks
 * the controller to the popup's displayed event. The controller listens for the rewarded video's
 * availability and finished events, reads the chip reward from the feature context, and moves
 * through VideoState values. ChangeState sets the body text for a state, and UpdateControlState
 * then sets the button label, colours, enabled flag, spinner and label visibility. The watch
 * button plays a video only in PlayFirstVideo and dismisses the popup only in ErrorState.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.UI.Tracking;
using Localize = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class WatchToEarnPromptController : Behavior
	{
		public WatchToEarnPromptController()
		{

		}

		public const string PromptPopupName = "WatchToEarnPrompt";

		/// <summary>
		/// Shows the watch-to-earn prompt once the rewarded-video feature it reads has loaded; the prompt learns it shows.
		/// </summary>
		public static void Display()
		{
			// The popup is created whatever the request reports as successful.
			CasinoApp.Instance.features.Request(MOTDFeature.Name, delegate(Feature feature, string name, bool successful)
			{
				PopupFactory.Instance.CreatePopup(PromptPopupName, delegate(GameObject instance)
				{
					WatchToEarnPromptController controller = instance.GetComponentInChildren<WatchToEarnPromptController>();
					// The controller and the Popup are both looked up among the instance's
					// children. Only OnDisplayed sets the popup field, so until the popup reports
					// that it is displayed, dismissing from ErrorState has no popup to use.
					instance.GetComponentInChildren<Popup>().displayed += controller.OnDisplayed;
				});
			});
		}

		public UILabel titleLabel;
		public UILabel bodyLabel;
		public UIButton watchButton;
		public UILabel watchButtonLabel;
		public GameObject spinner;
		public GameObject closeButton;

		private float countDownTime = 0.0f;

		enum VideoState
		{
			PlayFirstVideo,
			VideoLoading,
			VideoPlaying,
			PlayNextVideo,
			NoContentAvailable,
			VideosExhausted,
			ErrorState
		}

		/// <summary>
		/// This holds PlayFirstVideo, the first enum value, until ChangeState is first called.
		/// </summary>
		private VideoState controllerState;

		private ButtonClickTracker closeClickTracker;
		private ButtonClickTracker watchVideoClickTracker;

		private Popup popup;

		/** track phylum, set by popup */
		private string ztrackPhylum;

		/** chips per view, fetched via remote config */
		private int chipsPerView;

		private void Awake()
		{
			// MOTDController.instance must exist when the prompt wakes, and OnDestroy removes both
			// of these handlers.
			MOTDController.instance.rewardedVideo.VideoAvailabilityChanged += VideoAvailabilityChanged;
			MOTDController.instance.rewardedVideo.VideoFinished += VideoFinished;

			// Runs in Awake and needs watchButton to be assigned, while closeButton is optional.
			InitTracking();
		}

		private void Start()
		{
			Feature feature = CasinoApp.Instance.features.GetFeature("RV_MOTD");
			// The explicit cast requires the feature's context to be an MOTDContext.
			AccessingFeatureInfoContext context = ((MOTDContext)feature.context).accessingFeatureInfoContext;
			context.getZtrackPhylum(out ztrackPhylum);

			// The handler is subscribed before the direct call, so any later FeatureInitialized
			// event runs the state choice again.
			feature.FeatureInitialized += OnFeatureInitialized;
			// feature is already initialized since we're displaying this popup
			OnFeatureInitialized(feature, "RV_MOTD", true);
		}

		private void OnDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
			popup = sender;

			TrackPopupViewed();
		}

		public void OnDestroy()
		{
			MOTDController.instance.rewardedVideo.VideoAvailabilityChanged -= VideoAvailabilityChanged;
			MOTDController.instance.rewardedVideo.VideoFinished -= VideoFinished;
			CasinoApp.Instance.features.GetFeature("RV_MOTD").FeatureInitialized -= OnFeatureInitialized;
		}

		private void OnFeatureInitialized(Feature feature, string name, bool success)
		{
			if(feature.context != null)
			{
				MOTDContext motdContext = feature.context as MOTDContext;

				// If the amount cannot be read, chipsPerView falls back to 0. This number fills
				// the body text in PlayFirstVideo.
				bool retrieved = motdContext.customFeatureInfoContext.getCollectAmount(out chipsPerView);

				if(!retrieved)
				{
					chipsPerView = 0;
				}
			}

			// On failure the error state is shown and availability is not checked.
			if(!success)
			{
				ChangeState(VideoState.ErrorState);
				return;
			}

			if(MOTDController.instance.rewardedVideo.isContentAvailable == true)
			{
				ChangeState(VideoState.PlayFirstVideo);
			}
			else
			{
				ChangeState(VideoState.NoContentAvailable);		
			}
		}

		/// <summary>
		/// Only content becoming available in this controller's zone is handled, and losing content
		/// does not change state here.
		/// </summary>
		private void VideoAvailabilityChanged(bool isContentAvailable, string zoneId)
		{
			// add conditional on right zone to prevent other instances from responding to this event.
			if(isContentAvailable == true && MOTDController.instance.rewardedVideo.zoneID == zoneId)
			{
				if(controllerState == VideoState.NoContentAvailable)
				{
					// NoContentAvailable disabled the button and ChangeState does not enable it
					// again, so it is re-enabled here before returning to PlayFirstVideo.
					watchButton.isEnabled = true;
					ChangeState(VideoState.PlayFirstVideo);
				}
				else
				{
					UpdateControlState();
				}
			}
		}

		private void VideoFinished(bool adWasShown)
		{
			// After an ad has been shown, the prompt returns to PlayFirstVideo. If no ad was
			// shown, the state changes only while it is still VideoLoading, and current
			// availability decides between PlayFirstVideo and NoContentAvailable.
			if(adWasShown == true)
			{
				ChangeState(VideoState.PlayFirstVideo);
			}
			else if(controllerState == VideoState.VideoLoading)
			{
				ChangeState(MOTDController.instance.rewardedVideo.isContentAvailable == true ? VideoState.PlayFirstVideo : VideoState.NoContentAvailable);
			}
		}

		private void InitTracking()
		{
			if(closeButton != null)
			{
				closeClickTracker = closeButton.AddComponent<ButtonClickTracker>();
			}

			watchVideoClickTracker = watchButton.gameObject.AddComponent<ButtonClickTracker>();
		}

		private void ChangeState(VideoState state)
		{
			// Only PlayFirstVideo and ErrorState set text here. The other states get their text in
			// UpdateControlState, which runs after the switch for every state.
			controllerState = state;

			switch(state)
			{
				case VideoState.PlayFirstVideo:
				bodyLabel.text = string.Format(Localize.Instance.Translate("WATCH_AND_EARN_BODY_FORMAT"), chipsPerView);
				break;
				case VideoState.ErrorState:
				
				bodyLabel.text = Localize.Instance.Translate("ERROR_STATE_SUBTITLE");
				
				// The watch button is relabelled as close, because WatchButtonClicked dismisses
				// the popup in this state.
				watchButtonLabel.text = Localize.Instance.Translate("CLOSE");

				break;
			}

			UpdateControlState();
		}

		private void UpdateControlState()
		{
			// By default every label is shown and the spinner is hidden. Only VideoLoading changes
			// this, showing the spinner and hiding the title, the body and the button label.
			bool spinnerEnabled = false;
			bool watchButtonEnabled = true;
			bool watchTitleLblEnabled = true;
			bool watchBodyLblEnabled = true;

			switch(controllerState)
			{
				case VideoState.PlayFirstVideo:

				watchButtonLabel.text = Localize.Instance.Translate("WAE_BUTTON_WATCH_NOW");

				break;
				case VideoState.VideoLoading:

				watchButtonLabel.text = Localize.Instance.Translate("WAE_BUTTON_LOADING");
				watchButtonEnabled = false;
				spinnerEnabled = true;
				watchTitleLblEnabled = false;
				watchBodyLblEnabled = false;

				break;
				case VideoState.PlayNextVideo:
				bodyLabel.text = Localize.Instance.Translate("WAE_BODY_CAN_WATCH_MORE");

				watchButtonLabel.text = Localize.Instance.Translate("WAE_BODY_CAN_WATCH_NOW");

				break;
				case VideoState.NoContentAvailable:

				bodyLabel.text = Localize.Instance.Translate("WAE_BODY_NO_CONTENT_AVAIL");
				// A value of 153/255 on each channel gives a mid-grey colour for the disabled
				// button.
				watchButton.disabledColor = new Color(153f/255,153f/255,153f/255);
				watchButtonLabel.text = Localize.Instance.Translate("WAE_BUTTON_NOTHING_NEW");
				// Nothing in this method turns the button back on, but VideoAvailabilityChanged
				// does when content returns.
				watchButton.isEnabled = false;

				break;
				case VideoState.VideosExhausted:

				bodyLabel.text = Localize.Instance.Translate("WAE_BODY_REWARD_LIMIT_MSG");
				watchButton.disabledColor = new Color(153f/255,153f/255,153f/255);
				watchButtonLabel.text = Localize.Instance.Translate("WAE_BUTTON_WATCHED_ALL");

				watchButton.isEnabled = false;

				break;
			}

			spinner.SetActive(spinnerEnabled);
			watchButtonLabel.gameObject.SetActive(watchButtonEnabled);
			titleLabel.gameObject.SetActive(watchTitleLblEnabled);
			bodyLabel.gameObject.SetActive(watchBodyLblEnabled);
		}

		private void UpdateClickTrackerScripts()
		{
			switch(controllerState)
			{
				// this state represents an account state where we are showing a popup to a player
				// who has never yet seen the video offer
				case VideoState.PlayFirstVideo:

				closeButton.SetActive(true);

				closeClickTracker.Setup("PopupView", "view", "watch_and_earn", "", "");
				watchVideoClickTracker.Setup("PopupView", "click", "puppies", "view_watch_video", "");

				break;
			}
		}

		/// <summary>
		/// A click does nothing in any state other than PlayFirstVideo and ErrorState, including
		/// VideoLoading.
		/// </summary>
		public void WatchButtonClicked()
		{
			switch(controllerState)
			{
				case VideoState.PlayFirstVideo:

				// The confirmation is tracked even when ShowAdvertisement then finds no content
				// and does nothing.
				TrackConfirmationViewed();

				ShowAdvertisement();

				break;
				case VideoState.ErrorState:

				popup.Dismiss();

				break;
			}
		}

		private void ShowAdvertisement()
		{
			if(MOTDController.instance.rewardedVideo.isContentAvailable == true)
			{
				// Entering VideoLoading before playback starts shows the spinner, and the state
				// stays there until VideoFinished moves it on.
				ChangeState(VideoState.VideoLoading);

				MOTDController.instance.rewardedVideo.Track();

				MOTDController.instance.PlayCurrentVideo();
			}
		}

		private void TrackPopupViewed()
		{
			// Both tracking calls send the phylum that Start read from the feature context, which
			// is null if that has not yet run.
			StatsManager.Instance.LogPhylum("PopupView", "view", "puppies", "video_reward", ztrackPhylum);
		}

		private void TrackConfirmationViewed()
		{
			StatsManager.Instance.LogPhylum("PopupView", "impression", "video_start", "confirm", ztrackPhylum);
		}

		private void Update()
		{
			if(countDownTime > 0.0f)
			{
				countDownTime -= Time.deltaTime;
			}
		}
	}
}
