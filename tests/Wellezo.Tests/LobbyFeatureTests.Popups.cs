using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Scripts.UI.Popups;
using Wellezo.Casino.Unity.UI.Messaging;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.UI;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Poker.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The popups the server's messaging campaigns show: the lobby first-time grant, watch-to-earn, the age check.
	/// </summary>
	public partial class LobbyFeatureTests
	{
		/// <summary>A prefab, kept as the asset of its name under an inactive holder: it never runs, its instances do.</summary>
		internal static T AddPrefab<T>(string name, System.Action<GameObject, T> build) where T : Component
		{
			GameObject holder = new GameObject("Assets");
			holder.SetActive(false);
			Object.DontDestroyOnLoad(holder);
			GameObject prefab = new GameObject(name);
			prefab.transform.parent = holder.transform;
			T component = prefab.AddComponent<T>();
			build(prefab, component);
			StandInPlayer.AddAsset(name, prefab);
			return component;
		}

		private static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}

		private static T[] Shown<T>() where T : Component
		{
			return Object.FindObjectsOfType<T>();
		}

		private static MessagingManager Messaging()
		{
			MessagingManager manager = null;
			CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, (feature, name, successful) => manager = (MessagingManager)feature);
			Assert.True(StandInPlayer.Run(() => manager != null, 10f));
			return manager;
		}

		[Fact]
		public void TheLobbyFirstTimePopupGrantsItsChipsOnceAndGoesWhenThereIsNoGrant()
		{
			server.AddMessage("5|LobbyFtuePopup|Welcome|First chips");
			Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			LobbyFtuePopup prefab = AddPrefab<LobbyFtuePopup>("LobbyFtuePopup", (root, popup) =>
			{
				popup.welcomeSubBody = Child(root, "Welcome").AddComponent<UILabel>();
				popup.welcomeSubBody.text = "Here are <val> chips";
				popup.chipLabel = Child(root, "Chips").AddComponent<UILabel>();
				popup.button = Child(root, "Claim");
			});
			long chips = SlotsUserData.Instance.chips;
			MessagingManager manager = Messaging();

			Assert.True(StandInPlayer.Run(() => Shown<LobbyFtuePopup>().Any(p => p.chipLabel.text != null), 10f), "the grant was not shown");
			LobbyFtuePopup shown = Shown<LobbyFtuePopup>().Single();
			string grant = server.lobbyFtueGrantChips.ToString("N0");
			Assert.Equal(grant + " Chips", shown.chipLabel.text);
			Assert.Equal("Here are " + grant + " chips", shown.welcomeSubBody.text);
			Assert.Equal(chips + server.lobbyFtueGrantChips, SlotsUserData.Instance.chips);
			Assert.False(MessagingConfigHelper.isMessagingOn);

			shown.AutoDismiss();
			Assert.True(StandInPlayer.Run(() => Shown<LobbyFtuePopup>().Length == 0, 5f));
			Assert.True(MessagingConfigHelper.isMessagingOn);

			// The campaign still stands, but the grant is given once: the next popup goes without showing any.
			manager.RequestPopupFromTrigger(new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete));
			Assert.True(StandInPlayer.Run(() => Shown<LobbyFtuePopup>().Length == 1, 5f));
			Assert.True(StandInPlayer.Run(() => Shown<LobbyFtuePopup>().Length == 0, 10f), "the popup without a grant stayed");
			Assert.Equal(chips + server.lobbyFtueGrantChips, SlotsUserData.Instance.chips);
		}

		[Fact]
		public void TheLuckyBonusCampaignShowsThePopupOnceItsCustomLoadIsDoneAndItSpinsFreeOnce()
		{
			server.AddMessage("6|LuckyBonus|Lucky|Spin");
			Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			AddPrefab<LuckyBonus>("LuckyBonus", (root, popup) =>
			{
				root.AddComponent<LuckyBonusCustomLoad>().luckyBonusJsonAssetName = Host.LobbyPopups.LuckyBonusMachineAsset;
				popup.reelContainer = Child(root, "Reels").AddComponent<SlotsReelContainer>();
				popup.bannerLabel = Child(root, "Banner").AddComponent<UILabel>();
				popup.totalChipsLabel = Child(root, "Won").AddComponent<UILabel>();
				popup.fsm = root.AddComponent<PlayMakerFSM>();
			});
			Messaging();

			// The popup shows once its custom load has set it up with the feature and the machine's JSON asset.
			Assert.True(StandInPlayer.Run(() => Shown<LuckyBonus>().Any(p => p.fsm.Fsm.EventsSent.Contains("POPUP_DISPLAYED")), 10f), "not shown");
			LuckyBonus bonus = Shown<LuckyBonus>().Single();
			Assert.Equal("Your free spin is ready!", bonus.bannerLabel.text);
			LuckyBonusFeature feature = CasinoApp.Instance.features.GetFeature<LuckyBonusFeature>();

			bonus.Spin();
			Assert.True(StandInPlayer.Run(() => feature.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Success, 10f));
			Assert.Equal(feature.chipsGranted.ToString("N0"), bonus.totalChipsLabel.text);
			bonus.Spin();
			Assert.True(StandInPlayer.Run(() => feature.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Failure, 10f));
			bonus.OnClose();
			Assert.True(StandInPlayer.Run(() => Shown<LuckyBonus>().Length == 0, 5f));
		}

		[Fact]
		public void WatchToEarnTakesTheNoVideoPathWhenTheAdNetworkHasNone()
		{
			server.AddMessage("8|WatchToEarnMessagingPopup|Watch and earn|Watch a video for chips");
			Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			WatchToEarnMessagingPopup offer = AddPrefab<WatchToEarnMessagingPopup>("WatchToEarnMessagingPopup", (root, popup) => popup.watchButton = Child(root, "Watch"));
			WatchToEarnPromptController prefab = AddPrefab<WatchToEarnPromptController>(WatchToEarnPromptController.PromptPopupName, (root, prompt) =>
			{
				root.AddComponent<OneButtonPopup>();
				prompt.titleLabel = Child(root, "Title").AddComponent<UILabel>();
				prompt.bodyLabel = Child(root, "Body").AddComponent<UILabel>();
				prompt.watchButton = Child(root, "Watch").AddComponent<UIButton>();
				prompt.watchButtonLabel = prompt.watchButton.gameObject.AddComponent<UILabel>();
				prompt.spinner = Child(root, "Spinner");
				prompt.closeButton = Child(root, "Close");
			});
			Messaging();

			WatchToEarnMessagingPopup shownOffer = Shown<WatchToEarnMessagingPopup>().Single();
			shownOffer.watchButton.SendMessage("OnPress", false);
			Assert.True(StandInPlayer.Run(() => Shown<WatchToEarnPromptController>().Any(p => p.bodyLabel.text != null), 10f), "no prompt");

			WatchToEarnPromptController shown = Shown<WatchToEarnPromptController>().Single();
			Assert.Equal("There are no videos to watch right now. Check back later!", shown.bodyLabel.text);
			Assert.Equal("Nothing New", shown.watchButtonLabel.text);
			Assert.False(shown.watchButton.isEnabled);
			StandInPlayer.Frame();
			Assert.Empty(Shown<WatchToEarnMessagingPopup>());
		}

		[Fact]
		public void TheAgeTheUserConfirmsIsSentAndAVerifiedAgeUnlocksTheGame()
		{
			server.AddMessage("9|GoogleAgeVerifyPopup|Your age|Please enter your age");
			string zid = Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			GoogleAgeVerifyPopup prefab = AddPrefab<GoogleAgeVerifyPopup>("GoogleAgeVerifyPopup", (root, popup) =>
			{
				popup.fsm = root.AddComponent<PlayMakerFSM>();
				popup.confirmButton = Child(root, "Confirm");
				popup.confirmButton.AddComponent<UIButton>().enabled = false;
			});
			Messaging();
			GoogleAgeVerifyPopup shown = Shown<GoogleAgeVerifyPopup>().Single();
			Assert.False(MessagingConfigHelper.isMessagingOn);

			// The popup's age list hands the pick to the popup's data source, which enables the confirm button.
			Assert.True(StandInPlayer.Run(() => ((MemoryDataSource)CasinoApp.Instance.GetDataSource("GoogleAgeVerifyPopup")).Registered, 5f));
			((MemoryDataSource)CasinoApp.Instance.GetDataSource("GoogleAgeVerifyPopup")).SetValue("age_selected", "25");
			Assert.True(shown.confirmButton.GetComponent<UIButton>().enabled);

			shown.OnAreYouSureSubmit();
			Assert.True(StandInPlayer.Run(() => shown.fsm.Fsm.EventsSent.Contains(GoogleAgeVerifyPopup.ProcessedGoogleAgeVerifyAjaxUnlockedEvent), 10f), "not unlocked");
			lock (server.agesGiven) Assert.Equal(25, server.agesGiven[zid]);
			Assert.True(MessagingConfigHelper.isMessagingOn);
		}
	}
}
