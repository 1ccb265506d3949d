using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker;
using Wellezo.Poker.Features.Avatar;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Poker.Features.DailyDrip;
using Wellezo.Poker.Profile;
using Wellezo.Poker.Unity.Profile;
using Wellezo.Poker.Player;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The lobby's web features (chip gifts, guest settings, ...) against the web back-end stand-in.
	/// </summary>
	[Collection("StandInPlayer")]
	public partial class LobbyFeatureTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();

		public LobbyFeatureTests()
		{
			StandInPlayer.Reset();
			HttpTests.PointClientAt(server);
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			CasinoApp.Release();
			PlayerPrefs.DeleteKey("ug_access_token");
			server.Stop();
			StandInPlayer.Reset();
		}

		/// <summary>Starts the app and logs in the guest of the access token (a new guest for none); answers its zid.</summary>
		internal static string Guest(string accessToken = null)
		{
			CasinoApp.Release();
			PlayerPrefs.SetString("ug_access_token", accessToken ?? string.Empty);
			new PokerApp();
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			bool done = false;
			CasinoApp.Instance.user.loginCompleted += u => done = true;
			CasinoApp.Instance.user.LogIn();
			Assert.True(StandInPlayer.Run(() => done, 10f));
			return CasinoApp.Instance.user.userData.zid;
		}

		private static ChipGiftsFeature Feature()
		{
			ChipGiftsFeature found = null;
			CasinoApp.Instance.features.Request<ChipGiftsFeature>(ChipGiftsFeature.Name, (feature, name, successful) => found = (ChipGiftsFeature)feature);
			Assert.True(StandInPlayer.Run(() => found != null, 5f));
			return found;
		}

		private static CheckableList Received(ChipGiftsFeature gifts)
		{
			CheckableList received = null;
			ChipGiftsFeature.ChipGiftsReceivedHandler handler = list => received = list;
			gifts.ChipGiftsReceived += handler;
			gifts.GetChipGifts();
			Assert.True(StandInPlayer.Run(() => received != null, 10f));
			gifts.ChipGiftsReceived -= handler;
			return received;
		}

		private static string GiftId(CheckableList gifts, int index)
		{
			return ((CheckableDictionary)gifts[index]).GetString("giftId");
		}

		[Fact]
		public void AGiftSentArrivesForItsReceiverWhoAcceptsIgnoresOrAcceptsAll()
		{
			string receiver = Guest();
			string receiverToken = CasinoApp.Instance.user.accessToken.token;
			string sender = Guest();
			ChipGiftsFeature gifts = Feature();
			string[] sent = null;
			gifts.ChipGiftsSent += zids => sent = zids;
			gifts.SendChipGift(receiver);
			gifts.SendChipGifts(new[] { receiver, receiver, receiver });
			Assert.True(StandInPlayer.Run(() => sent != null && sent.Length == 3, 10f));
			Assert.Equal(0, Received(gifts).Count);

			Assert.Equal(receiver, Guest(receiverToken));
			gifts = Feature();
			CheckableList waiting = Received(gifts);
			Assert.Equal(4, waiting.Count);
			Assert.Equal(sender, ((CheckableDictionary)waiting[0]).GetString("zid"));

			long chips = 0;
			string accepted = null;
			gifts.ChipGiftAccepted += (awarded, eventId, message) => { chips = awarded; accepted = eventId; };
			gifts.AcceptChipGift(GiftId(waiting, 0));
			Assert.True(StandInPlayer.Run(() => accepted != null, 10f));
			Assert.Equal(GiftId(waiting, 0), accepted);
			Assert.Equal(server.chipGiftAmount, chips);
			Assert.Equal(server.startingChips + chips, server.Balance(receiver));

			string ignored = null;
			gifts.ChipGiftIgnored += eventId => ignored = eventId;
			gifts.IgnoreChipGift(GiftId(waiting, 1));
			Assert.True(StandInPlayer.Run(() => ignored != null, 10f));

			CheckableDictionary all = null;
			gifts.AllChipGiftsAccepted += result => all = result;
			gifts.AcceptAllChipGifts(new[] { GiftId(waiting, 2), GiftId(waiting, 3) });
			Assert.True(StandInPlayer.Run(() => all != null, 10f));
			Assert.Equal(2 * server.chipGiftAmount, all.GetValueOrDefault<long>("chips"));
			Assert.Equal(server.startingChips + 3 * server.chipGiftAmount, server.Balance(receiver));
			Assert.Equal(0, Received(gifts).Count);
		}

		[Fact]
		public void AGuestsNewNameIsSentFromTheOwnProfileAndShownAndAnEmptyOneIsRefused()
		{
			string zid = Guest();
			Host.ProfileScene.AddProfilePopup();
			UserProfile profile = null;
			CasinoApp.Instance.features.Request<UserProfile>(UserProfile.Name, (feature, name, successful) => profile = (UserProfile)feature);
			Assert.True(StandInPlayer.Run(() => profile != null, 10f));
			profile.ShowProfileForUser(CasinoApp.Instance.user.userData.snid, new Uid(uint.Parse(zid)), new PlayerData(new SitJoined { zid = zid }));
			PlayerName playerName = null;
			Assert.True(StandInPlayer.Run(() => (playerName = UnityEngine.Object.FindObjectOfType<PlayerName>()) != null, 10f), "no own profile");
			UIInput input = playerName.GetComponent<UIInput>();
			Assert.Equal("Guest " + zid, input.value);

			input.value = " Ann ";
			playerName.Submit();
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.user.userData.firstName == "Ann", 10f));
			Assert.Equal("Ann", server.NameAndAvatar(zid).Key);
			Assert.Equal("Ann", input.value);

			input.value = "  ";
			playerName.Submit();
			Assert.Equal("Ann", input.value);
			StandInPlayer.Run(() => false, 0.5f);
			Assert.Equal("Ann", server.NameAndAvatar(zid).Key);
		}

		[Fact]
		public void TheAvatarListLoadsAndTheAvatarChosenIsTheSelectedOne()
		{
			Guest();
			bool saved = false;
			new GuestSettingRequest(null, 5).Send(null, response => saved = true, null);
			Assert.True(StandInPlayer.Run(() => saved, 10f));

			AvatarsListFeature avatars = null;
			CasinoApp.Instance.features.Request<AvatarsListFeature>(AvatarsListFeature.Name, (feature, name, successful) => avatars = (AvatarsListFeature)feature);
			Assert.True(StandInPlayer.Run(() => avatars != null, 10f));
			Assert.True(avatars.isInitialized);
			Assert.Equal(WebBackEnd.AvatarCount, avatars.AvatarList.Count);
			Assert.Equal(5, avatars.selectedAvatar.avatarId);
			Assert.EndsWith("/5_huge.png", avatars.selectedAvatar.imageBig);
		}

		[Fact]
		public void TheLuckyBonusPaysARowOfItsPayTableOnceUntilTheTimeTheServerGives()
		{
			string zid = Guest();
			LuckyBonusFeature bonus = null;
			CasinoApp.Instance.features.Request<LuckyBonusFeature>(LuckyBonusFeature.Name, (feature, name, successful) => bonus = (LuckyBonusFeature)feature);
			Assert.True(StandInPlayer.Run(() => bonus != null, 10f));
			Assert.True(bonus.isInitialized && bonus.isFreeSpinEligible);
			Assert.NotEmpty(bonus.payTable);
			Assert.Equal(bonus.payTable.Count, bonus.payTableGold.Count);

			bonus.SpinFreeSlot();
			Assert.True(StandInPlayer.Run(() => bonus.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Success, 10f));
			CheckableDictionary row = bonus.payTable.Find(r => r.GetValueOrDefault<long>(LuckyBonusFeature.PayoutAmountKey) * bonus.multiplier == bonus.chipsGranted);
			Assert.NotNull(row);
			Assert.Equal(((CheckableList)row[LuckyBonusFeature.ReelSymbolsKey])[0], bonus.reelSymbols[0]);
			Assert.Equal(server.startingChips + bonus.chipsGranted, server.Balance(zid));
			Assert.False(bonus.isFreeSpinEligible);
			Assert.True(bonus.nextEligibleTime > DateTimeOffset.UtcNow.ToUnixTimeSeconds());

			bonus.SpinFreeSlot();
			Assert.True(StandInPlayer.Run(() => bonus.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Failure, 10f));
			Assert.Equal(server.startingChips + bonus.chipsGranted, server.Balance(zid));
		}

		[Fact]
		public void TheDailyDripIsCollectedOnceADay()
		{
			string zid = Guest();
			DailyDripFeature drip = null;
			CasinoApp.Instance.features.Request<DailyDripFeature>(DailyDripFeature.Name, (feature, name, successful) => drip = (DailyDripFeature)feature);
			Assert.True(StandInPlayer.Run(() => drip != null, 10f));
			int updates = 0;
			drip.DailyDripUpdated += feature => updates++;

			drip.ClaimDailyDrip(false);
			Assert.True(StandInPlayer.Run(() => updates == 1, 10f));
			Assert.True(drip.awarded && !drip.eligible);
			Assert.Equal(server.startingChips + server.dailyDripChips, drip.totalChips);
			Assert.Equal(drip.totalChips, server.Balance(zid));

			drip.ClaimDailyDrip(false);
			Assert.True(StandInPlayer.Run(() => updates == 2, 10f));
			Assert.NotEqual(0, drip.err);
			Assert.Equal(server.startingChips + server.dailyDripChips, server.Balance(zid));
		}

		[Fact]
		public void AnotherPlayersProfileShowsTheirNameAndStatsAndHandsItsButtonsThePlayer()
		{
			string other = Guest();
			bool saved = false;
			new GuestSettingRequest("Bob", null).Send(null, response => saved = true, null);
			Assert.True(StandInPlayer.Run(() => saved, 10f));

			string viewer = Guest();
			Host.ProfileScene.AddSideProfilePopup();
			UserProfile profile = null;
			CasinoApp.Instance.features.Request<UserProfile>(UserProfile.Name, (feature, name, successful) => profile = (UserProfile)feature);
			Assert.True(StandInPlayer.Run(() => profile != null, 10f));
			profile.ShowProfileForUser(new Snid("1"), new Uid(uint.Parse(other)), new PlayerData(new SitJoined { zid = other }));

			DynamicDataPopup popup = null;
			Assert.True(StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<DynamicDataPopup>()) != null, 10f));
			Assert.Equal("Bob", profile.playerName);
			Assert.Equal(UserProfile.ProfileType.Opponent, profile.profileType);
			Assert.Equal(0ul, profile.handsPlayed);
			Assert.Equal(new[] { "Bob", "0" }, popup.GetComponentsInChildren<DictionaryLabelTextUpdater>(true).Take(2).Select(label => label.label.text));
			Assert.True(popup.GetComponentInChildren<BuddyButton>(true).isActive);

			popup.GetComponentInChildren<LikeButton>(true).SendLikeRequest();
			Assert.True(StandInPlayer.Run(() => server.Likes(other).Length == 1, 10f));
			Assert.Equal(viewer, server.Likes(other)[0]);
		}
	}
}
