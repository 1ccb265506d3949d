/*
 * Shows a lobby button until a rating is submitted. Taps go through the navigation controller to a
 * "Feedback" destination whose handler creates the feedback popup. Start sets visibility from a
 * stored PlayerPrefs value and registers the destination, and OnDestroy unregisters it. Once the
 * popup loads, the button subscribes to its rating event, and that event hides the button.
 */
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Screens
{
	public class FeedbackButton : Behavior
	{
		private const string feedbackDestination = "Feedback";
		private const string ZTrackPhylumUser = "user";
        
		private FeedbackPopup feedbackPopup = null;
		private bool isActive = false;

		public void Awake()
		{
		}

		/// <summary>
		/// The button shows while the player has given no feedback, and opens the feedback popup as the
		/// lobby's "Feedback" destination.
		/// </summary>
		public void Start ()
		{
			// A stored 0, or no stored value at all, means no feedback yet, so the button shows;
			// any other number hides it.
			SetActive(PlayerPrefs.GetInt(FeedbackPopup.FeedBackGivenStorageKey, 0) == 0);
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(feedbackDestination, ShowFeedbackPopup);
		}

		public void OnPress (bool isDown)
		{
			// Acts on release only, and only while the button is shown.
			if (!isDown && isActive)
			{
				Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(feedbackDestination, null);
			}
		}

		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(feedbackDestination, ShowFeedbackPopup);
			if (feedbackPopup != null)
			{
				feedbackPopup.ratingSubmitted -= OnRatingSubmitted;
			}
		}
        
		/// <summary>
		/// The feedback is given: the button goes.
		/// </summary>
		public void OnRatingSubmitted()
		{
			SetActive(false);
		}

		public void SetActive (bool isActive)
		{
			this.isActive = isActive;
			gameObject.SetActive(isActive);
		}

		private void ShowFeedbackPopup(string destination, object data)
		{
			PopupFactory.Instance.CreatePopup(FeedbackPopup.PopupName, FeedbackPopupCreated);
		}

		private void FeedbackPopupCreated (GameObject feedbackObject)
		{
			feedbackPopup = feedbackObject.GetComponentInChildren<FeedbackPopup>();
			if (feedbackPopup != null)
			{
				feedbackPopup.ratingSubmitted += OnRatingSubmitted;
			}
		}
	}
}
