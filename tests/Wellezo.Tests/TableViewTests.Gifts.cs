using System.Collections.Generic;
using Host;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.TableGifts;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.Unity.Table.TableGift;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The table's gift popup; a gift costs its buyer the catalogue's price.
	/// </summary>
	public partial class TableTests
	{
		[Fact]
		public void AGiftChosenInTheGiftPopupIsBoughtForTheSeatAndShowsOnItsChiclet()
		{
			TableScene scene = new TableScene();
			this.SitDown();
			TableGiftFeature gifts = null;
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated && (gifts = CasinoApp.Instance.features.GetFeature<TableGiftFeature>()) != null && gifts.giftsInitialized, Seconds), "no gift catalogue");
			List<string> bought = new List<string>();
			TableState.BoughtGiftHandler onBought = (from, to, id) => bought.Add(from + ">" + to + ":" + id);
			TableState.BoughtGift += onBought;
			this.tearDown += () => TableState.BoughtGift -= onBought;

			// The gift button on the chiclet of seat 0 opens the gift popup with its player as the receiver.
			TableGiftingController controller = scene.OpenGifts(0);
			Assert.True(controller != null && StandInPlayer.Run(() => controller.dataSource.IsInitialized(), Seconds), "no gifts in the popup");
			this.tearDown += controller.OnDismissed; // what its dismissal does once the popup has gone (it listens to the table)
			// The hand's blinds are in (a turn is marked) before my stack is read; no one plays my turn.
			Assert.True(StandInPlayer.Run(() => this.model.seatWithAction != Wellezo.Poker.Table.PokerTableModel.NoTableAction, Seconds), "no turn after the blinds");
			long stack = this.model.GetPlayerAtSeat(this.model.userSeat).tableStack;
			TableScene.SendGift(controller, 1);

			Assert.True(StandInPlayer.Run(() => bought.Count > 0 && scene.Gift(0) != -1, Seconds), "the gift did not reach the table");
			Assert.Equal(new[] { "Cocktail", "Cigar" }, new[] { controller.dataSource.GetTableCellDataAtIndex(0).GetString(TableGiftsDataSource.GiftNameKey), controller.dataSource.SelectedGift.name });
			Assert.Equal(this.model.userSeat + ">0:2", bought[0]);
			Assert.Equal(2, scene.Gift(0));
			Assert.Equal(-1, scene.Gift(this.model.userSeat));
			// The Cigar's price (250) comes out of my stack for each gift bought (the popup's send may reach a gift feature
			// of an earlier test too), and my chiclet shows it.
			Assert.True(StandInPlayer.Run(() => this.model.GetPlayerAtSeat(this.model.userSeat).tableStack == stack - 250 * bought.Count, Seconds), "the gift's price was not taken");
			Assert.EndsWith(" " + (stack - 250 * bought.Count).ToString("N0"), scene.Shown(this.model.userSeat));
		}

		[Fact]
		public void StandingUpWithTheGiftPopupOpenClosesItAndTheTableHearsIHaveNoSeat()
		{
			CasinoApp.Instance.SetupUserInstance<Wellezo.Casino.Auth.GuestUser>();
			Wellezo.Poker.Auth.PokerUserData me = new Wellezo.Poker.Auth.PokerUserData();
			me.InitFromGuestDictionary(new Wellezo.Casino.Utility.CheckableDictionary(new Dictionary<string, object> { { Wellezo.Casino.Auth.UserData.ZidKey, "alice" } }));
			CasinoApp.Instance.user.userData = me;
			TableScene scene = new TableScene();
			this.SitDown();
			TableGiftFeature gifts = null;
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated && (gifts = CasinoApp.Instance.features.GetFeature<TableGiftFeature>()) != null && gifts.giftsInitialized, Seconds), "no gift catalogue");
			TableGiftingController controller = scene.OpenGifts(0);
			Assert.True(controller != null && StandInPlayer.Run(() => controller.dataSource.IsInitialized(), Seconds), "no gift popup");
			this.tearDown += controller.OnDismissed;
			List<int> mySeats = new List<int>();
			TableState.UserSeatChangedHandler seated = mySeats.Add;
			TableState.UserSeatChanged += seated;
			this.tearDown += () => TableState.UserSeatChanged -= seated;

			this.feature.StandUp();

			Assert.True(StandInPlayer.Run(() => mySeats.Contains(-1), Seconds), "the table did not hear that I have no seat");
			Assert.Null(Object.FindObjectOfType<TableGiftingController>());
			// The popup's end undoes only its own wait for the table's feature: the table keeps its feature.
			Assert.Same(this.feature, CasinoApp.Instance.features.GetFeature<Wellezo.Poker.Table.PokerTableFeature>());
		}
	}
}
