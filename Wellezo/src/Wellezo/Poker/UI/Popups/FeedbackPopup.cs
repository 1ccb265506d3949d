/*
 * Collects a rating and a category for user feedback and sends them through FeedbackFeature. Start
 * disables submit, requests the feature and tracks a view; if the feature is missing the popup
 * closes, otherwise the category list is filled from the feature's options, mapping each
 * description to its id. Picking a known category enables submit. OnSubmit turns the slider into a
 * rating and sends it with the category id; success stores a PlayerPrefs flag, tracks the submit,
 * raises ratingSubmitted and closes, while failure re-enables submit for another try. Callers set
 * the popup and trigger ids beforehand; they default to 0 and are sent along.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Core;
using Wellezo.Core.Util;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Feedback;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Casino;
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.UI.Popups
{
	public class FeedbackPopup : Popup, IDelayDisplayRegistration
	{
		public delegate void RatingSubmittedHandler();

		public event RatingSubmittedHandler ratingSubmitted;

		public const string PopupName = "FeedbackPopup";

		public UIPopupList categoryPopupList;

		public UILabel additionalFeedbackLabel;

		public UISlider ratingSlider;

		public UIButton submitButton;

		private int numberOfSteps;

		private float stepRange;

		private int currentFeedbackRatingsIndex;
		private string DefaultCategoryKey = null;
		/// <summary>
		/// Maps each option description shown in the list to its feedback id.
		/// </summary>
		private CheckableDictionary feedbackCategories;

		/// <summary>
		/// Holds a description key of feedbackCategories, or null when the list value is not a
		/// known category.
		/// </summary>
		private string categoryValue;

		private FeedbackFeature feedbackFeature;

		public const string RatingLabelPromptForInputKey = "feedback.popup.rating.noratingprompt";

		public const string FeedBackGivenStorageKey = "FeedBackGiven";

		private const string ZtrackCounterFlow = "flow";

		private const string ZtrackKingdomPopupDialog = "popup_dialog";

		private const string ZtrackClassFeedback = "feedback";

		private const string ZtrackGenusView = "view";

		private const string ZtrackGenusClose = "close";

		private const string ZtrackGenusSubmit = "submit";

		private const int ThanksRatingThresholdValue = 4;

		/// <summary>
		/// Holds the last rating sent, set before the request completes.
		/// </summary>
		private int ratingThanks = 0;

		public const string FeedbackBannerPopupName = "FeedbackBanner";

		public const string FeedbackBannerPostFeedbackLocKey = "feedback.banner.postFeedback";

		public const string FeedbackBannerThanksLocKey = "feedback.banner.postFeedbackThanks";

		public const string FeedbackBannerOhNoLocKey = "feedback.banner.postFeedbackOhNo";

		private int popupId;

		private int triggerId;

		private const string ResponseRes = "res";

		public const string FeedbackOptionsKey = "GetFeedbackOptionsResponse";

		public void Awake()
		{
		}

		public override void Start()
		{
			base.Start();
			feedbackCategories = new CheckableDictionary();
			if (submitButton != null)
			{
				// Submit stays off until a known category is picked.
				submitButton.isEnabled = false;
			}
			CasinoApp.Instance.features.GetFeatureSafe<FeedbackFeature>(OnFeatureInitialized);
			// The view is tracked on every Start, before the feature is known to be available.
			TrackFeedback(ZtrackGenusView, string.Empty, string.Empty, string.Empty);
		}

		public override void OnDestroy()
		{
		}

		public void SetPopupId(int popupId)
		{
			this.popupId = popupId;
		}

		public void SetTriggerId(int triggerId)
		{
			this.triggerId = triggerId;
		}

		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
			// An unsuccessful result and a wrong feature type both become null and close the
			// popup.
			feedbackFeature = successful ? feature as FeedbackFeature : null;
			if (feedbackFeature == null)
			{
				Dismiss();
				return;
			}
			InitFromCategoriesData();
		}

		/// <summary>
		/// Triggers the rating's label update after the slider changes value.
		/// Allows for rounding of the slider value
		/// </summary>
		private void HandleSliderChange()
		{
		}

		/// <summary>
		/// Called when [commit selection].
		/// </summary>
		public void OnSubmit()
		{
			// Submitting is ignored until both the feature and a category are in place.
			if (feedbackFeature == null || string.IsNullOrEmpty(categoryValue))
			{
				return;
			}
			// Slider value runs 0..1; with 5 steps, 0.75 gives 0.75 * 4 = 3, rounds to 3, plus 1
			// is rating 4, so ratings run 1..numberOfSteps, and 0 without a slider.
			int rating = ratingSlider != null ? Mathf.RoundToInt(ratingSlider.value * (ratingSlider.numberOfSteps - 1)) + 1 : 0;
			HandleFeedback(rating, feedbackCategories.GetString(categoryValue));
		}

		/// <summary>
		/// Called when the Cancel button is clicked.
		/// </summary>
		public void OnCancelClick()
		{
			TrackFeedback(ZtrackGenusClose, string.Empty, string.Empty, string.Empty);
			Dismiss();
		}

		public void InitFromCategoriesData()
		{
			// Cleared first so a second call does not append the options again.
			categoryPopupList.items.Clear();
			for (int i = 0; i < feedbackFeature.feedBackOptionList.Count; i++)
			{
				FeedbackOption option = new FeedbackOption();
				option.SetFromFeedbackDictionary((CheckableDictionary)feedbackFeature.feedBackOptionList[i]);
				// A repeated description overwrites the earlier id, while the list still shows
				// both entries.
				feedbackCategories[option.feedbackDescription] = option.feedbackId;
				categoryPopupList.items.Add(option.feedbackDescription);
			}
		}

		/// <summary>
		/// Refreshes the feedback options data, enables or disables the submit button by that data
		/// </summary>
		private void OnCategoryChanged()
		{
			// A value that Check does not accept clears the selection, so submit turns off again.
			categoryValue = feedbackCategories.Check(categoryPopupList.value) ? categoryPopupList.value : null;
			submitButton.isEnabled = categoryValue != null;
		}

		private void HandleFeedback(int rating, string additionalFeedbackId)
		{
			// Disabled during the request so a second tap cannot send the feedback twice.
			submitButton.isEnabled = false;
			ratingThanks = rating;
			feedbackFeature.SendFeedback(rating, additionalFeedbackId, popupId, triggerId, delegate(AjaxResponse response)
			{
				// Recorded only after the server call succeeds.
				PlayerPrefs.SetInt(FeedBackGivenStorageKey, 1);
				TrackFeedback(ZtrackGenusSubmit, "1", rating.ToString(), additionalFeedbackId);
				if (ratingSubmitted != null)
				{
					ratingSubmitted();
				}
				Dismiss();
			}, delegate(AjaxResponse response)
			{
				// Failure leaves the popup open and lets the user retry.
				submitButton.isEnabled = true;
			});
		}

		public void TrackFeedback(string action, string countValue, string ratingValue, string additionalFeedbackValue)
		{
			// The action argument takes the genus slot after counter, kingdom and class, followed
			// by the count, rating and category id values.
			Service.Get<ZTrackTracker>().TrackEvent(ZtrackCounterFlow, ZtrackKingdomPopupDialog, ZtrackClassFeedback, action, countValue, ratingValue, additionalFeedbackValue);
		}
	}
}
