using System.Collections.Generic;
using Host;
using Wellezo.Poker.Table.State;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The table's banners.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void WhenMyTurnRunsOutTheTimeoutWarningBannerShowsTheTurnsLeftAndWelcomesMeBackWhenIAct()
		{
			this.server.turnTimeoutSeconds = 1;
			TableScene scene = new TableScene();
			List<string> shown = new List<string>();
			TableState.TimeoutWarningHandler warned = (missed, max) => shown.Add(scene.TimeoutBanner());
			TableState.TimeoutWarning += warned;
			this.tearDown += () => TableState.TimeoutWarning -= warned;
			int turns = 0;

			this.PlayHand(table => { if (turns++ > 0) table.CallOrCheck(); }, () => shown.Count > 1);

			Assert.Equal(new[] { "You missed 1 turns: 2 more and you are stood up", "Welcome back" }, shown);
		}
	}
}
