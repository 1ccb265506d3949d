using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Feedback;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Analytics;
using Wellezo.Poker.UI.Popups;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// A feature loads from its web back-end action; its requesters hear whether the response held what it needs.
	/// </summary>
	[Collection("StandInPlayer")]
	public class FeatureResponseTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();

		public FeatureResponseTests()
		{
			StandInPlayer.Reset();
			HttpTests.PointClientAt(server);
			SessionHelper.instance = new SessionHelper { internalSessionToken = "session-1" };
			new CasinoApp();
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			SessionHelper.instance = null;
			server.Stop();
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		private bool? RequestFeedbackFeature()
		{
			bool? outcome = null;
			CasinoApp.Instance.features.Request(FeedbackFeature.Name, (feature, name, successful) => outcome = successful);
			Assert.True(StandInPlayer.Run(() => outcome.HasValue, 10f));
			return outcome;
		}

		[Fact]
		public void FeedbackOptionsLoadFromTheWebBackEnd()
		{
			server.feedbackOptions.Add("slow|The game is slow");

			Assert.True(RequestFeedbackFeature());
			FeedbackOption option = new FeedbackOption();
			option.SetFromFeedbackDictionary((CheckableDictionary)CasinoApp.Instance.features.GetFeature<FeedbackFeature>(FeedbackFeature.Name).feedBackOptionList[0]);
			Assert.Equal("slow", option.feedbackId);
			Assert.Equal("The game is slow", option.feedbackDescription);
		}

		[Fact]
		public void ThePlayersFeedbackIsSentFromThePopupOnceAnOptionIsChosenAndRecorded()
		{
			server.feedbackOptions.Add("slow|The game is slow");
			Service.Set(new ZTrackTracker());
			GameObject view = new GameObject(FeedbackPopup.PopupName);
			FeedbackPopup popup = view.AddComponent<FeedbackPopup>();
			popup.categoryPopupList = view.AddComponent<UIPopupList>();
			popup.ratingSlider = view.AddComponent<UISlider>();
			popup.ratingSlider.numberOfSteps = 5;
			popup.ratingSlider.value = 0.75f;
			popup.submitButton = view.AddComponent<UIButton>();
			Assert.True(StandInPlayer.Run(() => popup.categoryPopupList.items.Count == 1, 10f), "no feedback options shown");

			popup.OnSubmit();
			Assert.False(popup.submitButton.isEnabled);
			popup.categoryPopupList.value = "The game is slow";
			view.SendMessage("OnCategoryChanged");
			Assert.True(popup.submitButton.isEnabled);
			popup.OnSubmit();

			Assert.True(StandInPlayer.Run(() => { lock (server.feedbackReceived) return server.feedbackReceived.Count > 0; }, 10f), "no feedback recorded");
			Assert.Single(server.feedbackReceived);
			Assert.Equal(new[] { "4", "slow" }, new[] { server.feedbackReceived[0][1], server.feedbackReceived[0][2] });
			Assert.True(StandInPlayer.Run(() => PlayerPrefs.GetInt(FeedbackPopup.FeedBackGivenStorageKey, 0) == 1, 10f), "the acknowledgement was not kept");
		}

		[Fact]
		public void AResponseThatFailsValidationReportsFailureToTheRequesters()
		{
			Assert.False(RequestFeedbackFeature());
		}
	}
}
