using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Feedback;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Utility;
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
		public void AResponseThatFailsValidationReportsFailureToTheRequesters()
		{
			Assert.False(RequestFeedbackFeature());
		}
	}
}
