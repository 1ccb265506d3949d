using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.Features.AdNetwork;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Features.Zade;
using Wellezo.Poker.Unity.Zade;
using Wellezo.Poker.Unity.ChipGifts;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The lobby's views of gifts, offers and profiles, built as their prefabs hold them.
	/// </summary>
	public partial class LobbyFeatureTests
	{
		internal static void SetField(object target, string name, object value)
		{
			target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
		}

		private static T[] Cells<T>(DynamicTableDataSource source) where T : Component
		{
			return source.GetScrollView().GetComponentsInChildren<T>().ToArray();
		}

		[Fact]
		public void TheSendChipGiftsButtonsPopupSendsAGiftToEachChosenFriend()
		{
			string friend = Guest();
			Guest();
			string[] sent = null;
			Feature().ChipGiftsSent += zids => sent = zids;
			new Wellezo.Poker.PokerRouter();
			Host.ProfileScene.AddSendChipGiftsPopup();
			SendChipGiftsButton button = new GameObject("SendChipGiftsButton").AddComponent<SendChipGiftsButton>();
			button.sendChipGiftsDestination = "SendChipGifts";
			StandInPlayer.Run(null, 0.1f);
			button.OnPress(false);
			SendChipGiftsPopup popup = UnityEngine.Object.FindObjectOfType<SendChipGiftsPopup>();
			popup.SelectedUsersUpdated(new System.Collections.Generic.HashSet<string> { friend });
			popup.SendGiftsButtonPressed();
			Assert.True(StandInPlayer.Run(() => sent != null, 10f));
			Assert.Equal(new[] { friend }, sent);
		}

		[Fact]
		public void TheInboxButtonCountsTheGiftsWaitingAndItsListAcceptsOrIgnoresOneFromItsCell()
		{
			string receiver = Guest();
			string receiverToken = CasinoApp.Instance.user.accessToken.token;
			Guest();
			string[] sent = null;
			ChipGiftsFeature feature = Feature();
			feature.ChipGiftsSent += zids => sent = zids;
			feature.SendChipGifts(new[] { receiver, receiver });
			Assert.True(StandInPlayer.Run(() => sent != null, 10f));

			Guest(receiverToken);
			new Wellezo.Poker.PokerRouter();
			UiFrameworkTests.MakeLobbyPopupScene();
			Host.ProfileScene.AddInboxPopup();
			InboxButton button = new GameObject("InboxButton").AddComponent<InboxButton>();
			button.notification = NGUITools.AddChild(button.gameObject).AddComponent<UISprite>();
			button.notificationLabel = NGUITools.AddChild(button.gameObject).AddComponent<UILabel>();
			Assert.True(StandInPlayer.Run(() => button.notificationLabel.text == "2", 10f));
			button.OnPress(false);
			ChipGiftsTableDataSource list = null;
			// The inbox shows once its custom load has seen its gift list initialized.
			Assert.True(StandInPlayer.Run(() => (list = UnityEngine.Object.FindObjectOfType<ChipGiftsTableDataSource>()) != null && Host.PopupLayer.lastShown == list.GetComponentInParent<Wellezo.Casino.Unity.UI.Popups.Popup>(), 10f), "the inbox was not shown");
			Assert.True(StandInPlayer.Run(() => Cells<ChipGiftsMessageHandler>(list).Length == 2, 10f));
			Assert.Equal("chipGifts.defaultChipGiftMessage", list.GetTableCellDataAtIndex(0).GetString(ChipGiftsTableDataSource.ChipGiftFriendMessageKey));

			string accepted = list.GetTableCellDataAtIndex(0).GetString(ChipGiftsTableDataSource.GiftIdKey);
			Cells<ChipGiftsMessageHandler>(list).First(c => c.GetComponent<DynamicTableCell>().dataIndex == 0).OnAcceptPressed();
			Assert.True(StandInPlayer.Run(() => list.GetTableCellDataAtIndex(0).GetBoolean(ChipGiftsTableDataSource.GiftAcceptedKey), 10f));
			Assert.Equal(server.startingChips + server.chipGiftAmount, server.Balance(receiver));

			Cells<ChipGiftsMessageHandler>(list).First(c => c.GetComponent<DynamicTableCell>().dataIndex == 1).OnDeletePressed();
			Assert.True(StandInPlayer.Run(() => list.GetCellCount() == 1, 10f));
			Assert.Equal(accepted, list.GetTableCellDataAtIndex(0).GetString(ChipGiftsTableDataSource.GiftIdKey));
			Assert.Equal(server.startingChips + server.chipGiftAmount, server.Balance(receiver));
		}
	
		[Fact]
		public void TheAdNetworkOfTheBackEndHasNoVideoAndReportsTheVideoUnshown()
		{
			Guest();
			AdNetworkFeature ads = null;
			CasinoApp.Instance.features.Request(AdNetworkFeature.Name, (feature, name, successful) => ads = successful ? (AdNetworkFeature)feature : null);
			Assert.True(StandInPlayer.Run(() => ads != null, 10f));
			bool? shown = null;
			ads.OnVideoFinished += wasShown => shown = wasShown;
			ads.ShowVideo();
			Assert.False(shown.Value);
		}
	
		[Fact]
		public void TheLobbysMoreGamesButtonLoadsTheZadeAdManagerAndWithNoAdShowsNothing()
		{
			server.levers["lobbyBannerAdSlot"] = "image-320x241";
			Guest();
			GameObject more = new GameObject("MoreGames");
			more.SetActive(false);
			MoreGamesButton button = more.AddComponent<MoreGamesButton>();
			button.button = new GameObject("Button");
			more.SetActive(true);
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(ZadeAdManager.Name), 10f));
			StandInPlayer.Run(null, 0.2f);
			Assert.False(button.button.activeSelf);
			Assert.Null(CasinoApp.Instance.features.GetFeature<ZadeAdManager>().FindBar("lobby", ZadeLobbyBanner.AdSlotId));
			Assert.Null(UnityEngine.Object.FindObjectOfType<ZadeLobbyBanner>());
		}

		[Fact]
		public void AnAdCreditOfTheAdServiceIsSentToTheBackEndAsTheVideoReward()
		{
			string zid = Guest();
			ZadeAdManager zade = null;
			CasinoApp.Instance.features.Request(ZadeAdManager.Name, (feature, name, successful) => zade = (ZadeAdManager)feature);
			Assert.True(StandInPlayer.Run(() => zade != null, 10f));
			zade.credit(new global::Zap.Ad { AdSlot = new global::Zap.AdSlot { Name = "rewardedVideo" } }, new global::Zap.AdCredit { Amount = 500 });
			AdNetworkFeature ads = null;
			Assert.True(StandInPlayer.Run(() => (ads = CasinoApp.Instance.features.GetFeature<AdNetworkFeature>(AdNetworkFeature.Name)) != null
				&& ads.remainingViews == server.adViews - 1, 10f));
			Assert.Equal(server.startingChips + 500, server.Balance(zid));
		}
	}
}
