using System.Collections.Generic;
using System.Globalization;
using Host;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The bet controls of the table screen (host's TableScene) on the user's turns: the raise slider's markers, the
	/// confirm button and the idle check-or-fold box.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void TheSlidersMarkersStandAtTheLeastHalfwayAndMostRaiseThePotMarkerAtThePotAndTheTopSaysAllIn()
		{
			CasinoApp.Instance.levers.Set("feature.UnifiedClient.ShowPotMarkerOnRaiseSlider", "true");
			TableScene scene = new TableScene();
			List<string> shown = new List<string>();
			List<string> expected = new List<string>();

			this.PlayHand(table =>
			{
				long min = this.model.minimumRaise, max = this.model.maximumRaise, pot = this.model.potSize;
				shown.Add(scene.ShowBetControls());
				expected.Add(string.Format(CultureInfo.InvariantCulture, "{0:N0} at -200 | {1:N0} at 0 | {2:N0} at 200", min, min + (max - min) / 2, max)
					+ (pot >= min && pot <= max ? " | Pot " + pot.ToString("N0", CultureInfo.InvariantCulture) + " at " + (((float)(pot - min) / (max - min) - 0.5f) * 400) : "")
					+ " | All In");
				table.CallOrCheck();
			}, () => false);

			Assert.Equal(expected, shown);
			Assert.DoesNotContain("Pot", shown[0]);
			Assert.Contains("Pot", shown[shown.Count - 1]);
		}

		[Fact]
		public void TheConfirmButtonRaisesByTheSlidersAmountKeptWithinTheLimits()
		{
			TableScene scene = new TableScene();
			List<string> mine = new List<string>();
			List<long> minimums = new List<long>(), maximums = new List<long>();
			TableState.RaiseHandler raised = (player, bet, stack) => { if (player.seatNumber == this.model.userSeat) mine.Add("raise " + bet); };
			TableState.PlayerRaised += raised;
			this.tearDown += () => TableState.PlayerRaised -= raised;
			float[] slid = { 0.5f, 1f };
			int turns = 0;

			this.PlayHand(table =>
			{
				minimums.Add(this.model.minimumRaise);
				maximums.Add(this.model.maximumRaise);
				if (turns == 0)
				{
					scene.ShowBetControls();
				}
				scene.confirmButton.raiseSlider.value = slid[turns++];
				scene.confirmButton.OnPress(false);
				mine.Add("sent " + scene.confirmButton.betAction.raiseAmount);
			}, () => false);

			Assert.Equal(2, turns);
			long half = minimums[0] + (maximums[0] - minimums[0]) / 2;
			Assert.Equal(new[] { "sent " + half, "raise " + half, "sent " + maximums[1], "raise " + maximums[1] }, mine);
			Assert.True(maximums[1] < BuyIn, "the second raise was not clamped to the new maximum");
		}

		[Fact]
		public void TheBetBubbleFollowsTheSlidersThumbButStaysWithinTheControls()
		{
			TableScene scene = new TableScene();
			StandInPlayer.Run(null, 0.05f);
			List<float> followed = new List<float>();

			foreach (Vector2 thumbAndValue in new[] { new Vector2(-50, 0.3f), new Vector2(190, 0.9f), new Vector2(-300, 0.1f) })
			{
				scene.confirmButton.raiseSlider.thumb.localPosition = new Vector3(thumbAndValue.x, 0, 0);
				scene.confirmButton.raiseSlider.value = thumbAndValue.y;
				followed.Add(scene.betBubble.transform.position.x);
			}

			Assert.Equal(new[] { -50f, 170f, -170f }, followed);
		}

		[Fact]
		public void TheTickedCheckOrFoldBoxChecksWhenMyTurnComesAndIsClearedThen()
		{
			TrackedItems tracked = new TrackedItems();
			ZTrackPhpWrapper.Instance.SetZTrackDispatcher(tracked);
			this.tearDown += () => ZTrackPhpWrapper.Instance.SetZTrackDispatcher(null);
			TableScene scene = new TableScene();
			List<BetAction.Action> toggled = new List<BetAction.Action>();
			scene.checkOrFoldBox.toggledOn += action => toggled.Add(action);
			List<string> turns = new List<string>();
			TableState.MarkTurnHandler turn = (player, seconds) =>
			{
				turns.Add(player.seatNumber == this.model.userSeat ? "mine" : "other");
				if (turns.Count == 1)
				{
					scene.checkOrFoldBox.checkBox.SendMessage("OnClick");
				}
			};
			TableState.CheckHandler checkedBy = player => turns.Add(player.seatNumber == this.model.userSeat ? "I check" : "other checks");
			TableState.PlayerWithActionUpdated += turn;
			TableState.PlayerChecked += checkedBy;
			this.tearDown += () => { TableState.PlayerWithActionUpdated -= turn; TableState.PlayerChecked -= checkedBy; };

			this.SitDown();

			Assert.True(StandInPlayer.Run(() => turns.Contains("I check"), Seconds), string.Join(",", turns));
			Assert.Equal(new[] { "other", "mine", "I check" }, turns.GetRange(0, 3));
			Assert.False(scene.checkOrFoldBox.checkBox.value);
			Assert.Equal(new[] { BetAction.Action.CheckOrFold }, toggled);
			Assert.Contains("100/click", tracked.items);
		}
	}
}
