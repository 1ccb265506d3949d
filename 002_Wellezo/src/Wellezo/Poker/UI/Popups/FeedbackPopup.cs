using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Core;
using Wellezo.Core.Util;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Feedback;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.UI.Messaging;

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
		private CheckableDictionary feedbackCategories;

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
		}

		public override void OnDestroy()
		{
		}

		public void SetPopupId(int popupId)
		{
		}

		public void SetTriggerId(int triggerId)
		{
		}

		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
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
		}

		/// <summary>
		/// Called when the Cancel button is clicked.
		/// </summary>
		public void OnCancelClick()
		{
		}

		public void InitFromCategoriesData()
		{
		}

		/// <summary>
		/// Refreshes the feedback options data, enables or disables the submit button by that data
		/// </summary>
		private void OnCategoryChanged()
		{
		}

		private void HandleFeedback(int rating, string additionalFeedbackId)
		{
		}

		public void TrackFeedback(string action, string countValue, string ratingValue, string additionalFeedbackValue)
		{
		}
	}
}
