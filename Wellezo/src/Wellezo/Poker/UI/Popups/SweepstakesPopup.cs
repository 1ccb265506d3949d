/*
 * Shows the sweepstakes prize and a countdown to its end once the sweepstakes feature is ready,
 * and leads home or to the rules. Start tracks a view and requests the feature. The callback runs
 * setup on success or sends the user home. setup copies the prize, rules URL and end time, and
 * CountDown then rewrites the label once a second by rescheduling itself through Invoke by name.
 * Each button press is tracked before the popup moves on.
 */
using System;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Sweepstakes;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.Table;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Popups
{
	public class SweepstakesPopup : Popup
	{
		public const string PopupName = "Sweepstakes";
		public const string SweepstakesRulesDestinationKey = "SweepstakesRules";
		
		/// <summary>
		/// Invoke finds the method by this name, so it must match CountDown.
		/// </summary>
		private const string CountDownMethodName = "CountDown";
		private const string ZtrackCounterFlow = "flow";
		private const string ZtrackKingdomPopupDialog = "popup_dialog";
		private const string ZtrackClassSweepStakes = "sweepstakes";
		private const string ZtrackGenusView = "view";
		private const string ZtrackGenusClose = "close";
		private const string ZtrackGenusClick = "click";
		private const string ZtrackGenusFail = "fail";

        public UILabel countDownLabel;
        public UILabel prizeAmountLabel;
        public UIImageButton enterNowButton;
        public UIButton officialRulesButton;
		
		private SweepstakesFeature sweepstakesFeature;
		private long prizeAmount = 0;
		private long countDownTime;
		private int AnimateChipsCount;
		private string rulesUrl;
		
		public override void Start()
		{
			base.Start();

			TrackAction(ZtrackGenusView);
			Wellezo.Casino.CasinoApp.Instance.features.Request(SweepstakesFeature.Name, SweepstakesFeatureInitialized);
		}
		
		public override void OnDestroy()
		{
			base.OnDestroy();
			
			StopCoroutine(CountDownMethodName);
		}
		
		private void TrackAction(string action)
		{
			Service.Get<ZTrackTracker>().TrackEvent(ZtrackCounterFlow, StaticEvents.SweepstakesPopup.Kingdom, 
				ZtrackKingdomPopupDialog, ZtrackClassSweepStakes, action, LobbyTabButton.ZTrackTypeMain);
		}
		
		public void OnClose()
		{
			TrackAction(ZtrackGenusClose);

			GoToDestination(LobbyBackMenu.HomeDestination, null);
		}

		/// <summary>
		/// When the user presses the enter button
		/// </summary>
		public void OnEnterPressed ()
		{
			TrackAction(ZtrackGenusClick);

			try
			{
				GoToDestination(SweepstakesRulesDestinationKey, null);
			}
			catch (Exception e)
			{
				// If the rules destination throws, the rules page opens externally with the user
				// id and the Facebook access token in the query. A null token is sent as an empty
				// value, and a null rulesUrl concatenates as an empty string.
				TrackAction(ZtrackGenusFail);

	        	FacebookManager facebookManager = Service.Get<FacebookManager>();
				string urlToUse = rulesUrl + "?user_id=" + facebookManager.CurrentUserId;
			
				// EscapeDataString percent-encodes the token so characters such as & or = can't
				// break the query.
				urlToUse += "&fb_token=" + Uri.EscapeDataString(facebookManager.AccessToken ?? string.Empty);

				Service.Get<ExternalLinking>().OpenURLExternal(urlToUse);
			}
		}
		
		/// <summary>
		/// Method to handle when the sweepstakes feature is initialized
		/// </summary>
		/// <param name="feature">
		/// The instance of the feature that was initialized <see cref="Feature"/>
		/// </param>
		/// <param name="name">
		/// The name of the feature <see cref="System.String"/>
		/// </param>
		/// <param name="successful">
		/// If the feature was able to initialize <see cref="System.Boolean"/>
		/// </param>
		private void SweepstakesFeatureInitialized(Feature feature, string name, bool successful)
		{
			if (successful)
			{
				Log.ChannelSuccess("SweepstakesPopup", "Sweepstakes feature has been successfully initialized.");
				
				// The as cast leaves the field null if the feature is of another type.
				sweepstakesFeature = feature as SweepstakesFeature;
				
				setup();
			}
			else
			{
				Log.ChannelError("SweepstakesPopup", "ERROR ! Sweepstakes feature not initialized.");
				
				GoToDestination(LobbyBackMenu.HomeDestination, null);
			}
		}
		
		/// <summary>
		/// Sets up all of the data for the popup
		/// </summary>
		private void setup()
		{
			prizeAmount = sweepstakesFeature.TotalPrizeAmount;
			rulesUrl = sweepstakesFeature.RulesUrl;
	        DateTime endTime = sweepstakesFeature.EndTime;
	        // A prize of 0 skips the end time: CountDown runs once after 0.25 s with countDownTime
	        // as it stands (0 on a first setup) and does not repeat.
	        if (prizeAmount == 0)
			{
	            Invoke(CountDownMethodName, 0.25f);
	        }
			else
			{
	            // Summing the parts in ticks down to milliseconds drops any smaller ticks. A past
	            // end time gives a negative total, which CountDown shows as 00:00:00 with no
	            // repeat.
	            TimeSpan endTimeCurrent = endTime.Subtract(DateTime.Now);
	            countDownTime = (endTimeCurrent.Days * TimeSpan.TicksPerDay) +
	                            (endTimeCurrent.Hours * TimeSpan.TicksPerHour) +
	                            (endTimeCurrent.Minutes * TimeSpan.TicksPerMinute) +
	                            (endTimeCurrent.Seconds * TimeSpan.TicksPerSecond) +
	                            (endTimeCurrent.Milliseconds * TimeSpan.TicksPerMillisecond);
	            CountDown();
	        }
			
	        if (prizeAmountLabel != null)
			{
	            // N0 groups thousands by the current culture with no decimals, e.g. 1234567 gives
	            // 1,234,567 in English; a prize of 0 or below shows 0.
	            if (prizeAmount > 0)
	                prizeAmountLabel.text = string.Format("{0:N0}", prizeAmount);
	            else
	                prizeAmountLabel.text = "0";
	        }
			
		}

		/// <summary>
		/// Shows the time left until the sweepstakes closes, and again each second while some is left.
		/// </summary>
		private void CountDown()
		{
			if (countDownLabel != null)
			{
				// Negative ticks are clamped to 0 before formatting; e.g. 5025 seconds formats as
				// 01:23:45.
				countDownLabel.text = new TimeSpan(Math.Max(countDownTime, 0)).ToString(@"hh\:mm\:ss");
			}
			if (countDownTime > 0)
			{
				// One second comes off before the next call a second later, so the label steps
				// down until the total reaches 0 or below.
				countDownTime -= TimeSpan.TicksPerSecond;
				Invoke(CountDownMethodName, 1f);
			}
		}
	}
}
