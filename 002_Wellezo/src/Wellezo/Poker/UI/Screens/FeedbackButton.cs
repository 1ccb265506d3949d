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

		public void Start ()
		{
		}

		public void OnPress (bool isDown)
		{
		}

		public void OnDestroy()
		{
		}
        
		public void OnRatingSubmitted()
		{
		}

		public void SetActive (bool isActive)
		{
		}

		private void FeedbackPopupCreated (GameObject feedbackObject)
		{
		}
	}
}
