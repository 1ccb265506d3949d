using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Localization;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The shared UI layer: popups shown one at a time by their context, data-bound labels, the
	/// localized strings and the screen history.
	/// </summary>
	[Collection("StandInPlayer")]
	public class UiFrameworkTests : IDisposable
	{
		/// <summary>The displayer's collections are set in the inspector; here they are handed in.</summary>
		private class SceneDisplayer : PopupDisplayer
		{
			public void UseCollection(PopupCollection collection) { defaultCollection = collection; }
		}

		/// <summary>A list of players, as a friends list would give its rows.</summary>
		private class PlayersSource : DynamicPropertyDataSource
		{
			public void Show(params CheckableDictionary[] rows)
			{
				items = rows.ToList();
				NotifyShouldRefresh(true);
			}
		}

		private readonly List<string> shown = new List<string>();

		public UiFrameworkTests()
		{
			StandInPlayer.Reset();
			CasinoApp.Release();
		}

		public void Dispose()
		{
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		private Popup MakePopup(string name, params string[] tags)
		{
			Popup popup = new GameObject(name).AddComponent<InfinitePopup>();
			popup.descriptorTags = tags;
			popup.displayed += (sender, e) => shown.Add(sender.name + " shown");
			popup.dismissed += (sender, e) => shown.Add(sender.name + " dismissed");
			return popup;
		}

		[Fact]
		public void PopupsRequestedTogetherShowOneAfterAnotherAsTheContextsPolicySays()
		{
			// The lobby's context: one popup tagged "offer" at most.
			GameObject lobby = MakePopupScene();
			PoliciedPopupContext context = lobby.AddComponent<PoliciedPopupContext>();
			context.identifier = "Lobby";
			TimidPolicy timid = lobby.AddComponent<TimidPolicy>();
			timid.limitTag = "offer";
			context.policies = new PopupPolicy[] { timid };

			Popup first = MakePopup("first", "offer");
			MakePopup("second", "offer");
			Popup third = MakePopup("third");
			foreach (Popup popup in new[] { first, GameObject.Find("second").GetComponent<Popup>(), third })
			{
				PopupManager.Instance.EnqueuePopup(popup);
			}
			lobby.SetActive(true);
			Assert.Equal(new[] { "first shown" }, shown);

			first.Dismiss();
			StandInPlayer.Frame();
			Assert.Equal(new[] { "first shown", "first dismissed", "second dismissed", "third shown" }, shown);
		}

		private static CheckableDictionary Player(string name, bool online)
		{
			return new CheckableDictionary(new Dictionary<string, object> { { "name", name }, { "online", online } });
		}

		/// <summary>A table of online players by name; its cells show the name through a bound label.</summary>
		private static List<string> TableOf(params CheckableDictionary[] rows)
		{
			return TableOf(null, rows);
		}

		/// <summary>The same table; <paramref name="afterShow"/> acts on its source once the rows are shown.</summary>
		private static List<string> TableOf(Action<PlayersSource> afterShow, CheckableDictionary[] rows)
		{
			GameObject cell = new GameObject("PlayerCell");
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			DictionaryLabelTextUpdater name = cell.AddComponent<DictionaryLabelTextUpdater>();
			name.label = cell.AddComponent<UILabel>();
			name.dictionaryKey = "name";
			StandInPlayer.AddAsset("PlayerCell", cell);

			GameObject scroll = new GameObject("Scroll");
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 500f);
			GameObject sourceObject = new GameObject("Players");
			PlayersSource source = sourceObject.AddComponent<PlayersSource>();
			source.scrollView = scroll.AddComponent<UIScrollView>();
			source.cellPrefabName = "PlayerCell";
			BooleanFilter online = sourceObject.AddComponent<BooleanFilter>();
			online.entries = new List<BooleanFilter.FilterEntries> { new BooleanFilter.FilterEntries { key = "online", value = true } };
			sourceObject.AddComponent<KeyValueSort>().key = "name";
			online.priority = -1;

			GameObject tableObject = new GameObject("Table");
			tableObject.SetActive(false);
			tableObject.AddComponent<DynamicTableView>().dataSource = source;
			tableObject.SetActive(true);
			StandInPlayer.Frame();
			source.Show(rows);
			StandInPlayer.Frame();
			if (afterShow != null)
			{
				afterShow(source);
				StandInPlayer.Frame();
			}
			return scroll.GetComponentsInChildren<DynamicTableCell>().Select(c => c.GetComponent<UILabel>().text).ToList();
		}

		[Fact]
		public void TheLoadingBarsSpriteStepsOnceForEachShareOfTheProgress()
		{
			Wellezo.Casino.UI.LoadingProgress progress = new GameObject("Loading").AddComponent<Wellezo.Casino.UI.LoadingProgress>();
			progress.progressLabel = progress.gameObject.AddComponent<UILabel>();
			progress.progressSprite = progress.gameObject.AddComponent<UISprite>();
			progress.spriteNames = new[] { "bar0", "bar1", "bar2", "bar3" };
			StandInPlayer.Frame();
			Assert.Equal("bar0", progress.progressSprite.spriteName);

			progress.UpdateProgressByPercent(0.3f);
			Assert.Equal("bar1", progress.progressSprite.spriteName);
			progress.UpdateProgressByPercent(0.05f);
			Assert.Equal("bar1", progress.progressSprite.spriteName);
			Assert.Equal("35%", progress.progressLabel.text);
		}

		[Fact]
		public void ATableMakesOneCellPerRowThatItsFilterKeepsInItsSortersOrder()
		{
			Assert.Equal(new[] { "Ann", "Cy" }, TableOf(Player("Cy", true), Player("Bo", false), Player("Ann", true)));
			Assert.Empty(TableOf());
		}

		[Fact]
		public void TypingInASearchInputKeepsTheRowsWhoseKeyHoldsTheText()
		{
			List<string> found = TableOf(source =>
			{
				SearchFilter filter = source.gameObject.AddComponent<SearchFilter>();
				GameObject field = new GameObject("Search");
				field.SetActive(false);
				SearchInput input = field.AddComponent<SearchInput>();
				input.filterTarget = filter;
				input.dataSource = source;
				input.searchInfoBlocks = new[] { new SearchInput.SearchInputInformation { targetKey = "name" } };
				field.SetActive(true);
				input.OnInputChanged("AN");
			}, new[] { Player("Dan", true), Player("Bo", true), Player("Ann", true) });
			Assert.Equal(new[] { "Ann", "Dan" }, found);
		}

		[Fact]
		public void AWidgetGroupKeepsItsChildrenInsideItsRectOnceAnchored()
		{
			GameObject groupObject = new GameObject("Group");
			groupObject.SetActive(false);
			groupObject.AddComponent<WidgetGroup>();
			UIWidget wide = new GameObject("Wide").AddComponent<UIWidget>();
			wide.width = 200;
			wide.transform.parent = groupObject.transform;
			UIWidget outside = new GameObject("Outside").AddComponent<UIWidget>();
			outside.width = 20;
			outside.height = 20;
			outside.transform.parent = groupObject.transform;
			outside.transform.localPosition = new Vector3(80f, -10f, 0f);

			groupObject.SetActive(true);
			StandInPlayer.Frame();
			Assert.Equal(0.5f, wide.transform.localScale.x);
			Assert.Equal(new Vector3(40f, -10f, 0f), outside.transform.localPosition);
		}

		[Fact]
		public void ABoundLabelShowsItsDataSourcesValueAndFollowsAChange()
		{
			DynamicDataPopup popup = new GameObject("ProfilePopup").AddComponent<DynamicDataPopup>();
			GameObject child = new GameObject("Name");
			child.transform.parent = popup.transform;
			DictionaryLabelTextUpdater updater = child.AddComponent<DictionaryLabelTextUpdater>();
			updater.label = child.AddComponent<UILabel>();
			updater.dictionaryKey = "name";

			popup.Add("name", "Ann");
			popup.BroadcastData();
			Assert.Equal("Ann", updater.label.text);

			popup.Add("name", "Bob");
			popup.BroadcastData(true);
			Assert.Equal("Bob", updater.label.text);
		}

		[Fact]
		public void AKeyShowsItsShippedTextAndAMissingKeyShowsTheKey()
		{
			Assert.Equal("Two Pair", LocalizationService.Get("handresult.Two Pair"));
			Assert.Equal("no.such.key", LocalizationService.Get("no.such.key"));
		}

		[Fact]
		public void TheLobbysTitleAndLevelAndProfilePictureShowTheUsersDataAndThePictureFollowsAChange()
		{
			WebServer.WebBackEnd web = new WebServer.WebBackEnd();
			web.Start(HttpTests.FreePort());
			new CasinoApp();
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			PokerUserData data = new PokerUserData();
			data.InitFromGuestDictionary(new CheckableDictionary(new Dictionary<string, object> { { "level", 7u }, { UserData.picSquareKey, web.baseUrl + "/images/a.png" } }));
			CasinoApp.Instance.user.userData = data;

			TitleAndLevel view = new GameObject("TitleAndLevel").AddComponent<TitleAndLevel>();
			view.titleAndLevel = view.gameObject.AddComponent<UILabel>();
			LobbyProfilePic picture = new GameObject("ProfilePic").AddComponent<LobbyProfilePic>();
			picture.profilePic = picture.gameObject.AddComponent<UITexture>();
			StandInPlayer.Frame();
			Assert.Equal("Level 7", view.titleAndLevel.text);
			Assert.True(StandInPlayer.Run(() => picture.profilePic.mainTexture != null, 10f), "no picture");

			Texture first = picture.profilePic.mainTexture;
			data.picSquare = web.baseUrl + "/images/b.png";
			Assert.True(StandInPlayer.Run(() => picture.profilePic.mainTexture != first, 10f), "the picture did not follow");
			Assert.Equal(new[] { "/images/a.png", "/images/b.png" }, web.servedFiles.ToArray());
			web.Stop();
		}

		/// <summary>The lobby's settings button opens the settings menu (its prefab holds the preferences' toggles) through the router.</summary>
		private static PlayerPreferencesMenu OpenSettings()
		{
			new Wellezo.Poker.PokerRouter();
			MakeLobbyPopupScene();
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			Host.PopupLayer.AddSettingsMenu(prefabs);
			SettingsButton button = new GameObject("Settings").AddComponent<SettingsButton>();
			StandInPlayer.Frame();

			button.OnPress(false);
			PlayerPreferencesMenu menu = UnityEngine.Object.FindObjectsOfType<PlayerPreferencesMenu>().Single();
			Assert.True(StandInPlayer.Run(() => menu.soundFxToggle.value, 5f), "the settings did not show");
			return menu;
		}

		[Fact]
		public void SettingsTogglesChangeThePreferencesAndSurviveARestart()
		{
			PlayerPrefs.DeleteAll();
			new CasinoApp();
			PlayerPreferencesMenu menu = OpenSettings();
			Assert.True(menu.musicToggle.value);
			Assert.False(menu.hideHandStrengthMeterToggle.value);
			menu.musicToggle.value = false;
			menu.hideHandStrengthMeterToggle.value = true;

			CasinoApp.Release();
			StandInPlayer.Reset();
			new CasinoApp();
			menu = OpenSettings();
			Assert.False(menu.musicToggle.value);
			Assert.True(menu.hideHandStrengthMeterToggle.value);
			Assert.True(menu.vibrateToggle.value);
		}

		[Fact]
		public void GoingForwardTwoScreensAndBackReturnsToTheFirst()
		{
			new CasinoApp();
			ScreenManager screens = ScreenManager.Instance;
			foreach (string screen in new[] { "LoginScreen", "LobbyScreen" })
			{
				screens.RequestScreenAsync(screen);
				Assert.True(StandInPlayer.Run(() => !screens.isScreenLoading, 5f), screen + " did not load");
			}
			screens.RequestPreviousScreen();
			Assert.True(StandInPlayer.Run(() => !screens.isScreenLoading, 5f));
			Assert.Equal("LoginScreen", screens.toScreen);
		}

		/// <summary>The scene's popup layer: a displayer with one queue; the lobby's context object, not yet awake.</summary>
		private static GameObject MakePopupScene()
		{
			GameObject root = new GameObject("Popups");
			root.SetActive(false);
			PopupQueue queue = root.AddComponent<PopupQueue>();
			queue.collectionTag = "Default";
			root.AddComponent<SceneDisplayer>().UseCollection(queue);
			root.SetActive(true);
			GameObject lobby = new GameObject("LobbyPopups");
			lobby.SetActive(false);
			return lobby;
		}

		internal static void MakeLobbyPopupScene()
		{
			GameObject lobby = MakePopupScene();
			lobby.AddComponent<PopupContext>().identifier = "Lobby";
			lobby.SetActive(true);
		}

		[Fact]
		public void TheFactoryBuildsAPopupByNameAndTheLayerShowsItsTextsOneAtATime()
		{
			Service.Set(new UnityPrefabLoader());
			MakeLobbyPopupScene();
			GameObject prefab = new GameObject("OneButtonPopup");
			OneButtonPopup template = prefab.AddComponent<OneButtonPopup>();
			template.titleLabel = prefab.AddComponent<UILabel>();
			template.bodyLabel = new GameObject("Body").AddComponent<UILabel>();
			template.bodyLabel.transform.parent = prefab.transform;
			new GameObject("-ButtonArrangement").transform.parent = prefab.transform;
			StandInPlayer.AddAsset("OneButtonPopup", prefab);
			GameObject button = new GameObject("PopupBlueButton");
			button.AddComponent<OneButtonGrid>().button1Label = button.AddComponent<UILabel>();
			StandInPlayer.AddAsset("PopupBlueButton", button);

			List<Popup> made = new List<Popup>();
			PopupFactory.PopupLoadedHandler watch = p =>
			{
				Popup popup = p.GetComponent<Popup>();
				popup.displayed += (sender, e) => shown.Add(sender.titleLabel.text + "|" + sender.bodyLabel.text + "|" + sender.GetComponentInChildren<OneButtonGrid>().button1Label.text);
				made.Add(popup);
			};
			PopupFactory.Instance.CreateOneButtonPopup("Out of chips", "Get more?", "Buy", watch);
			PopupFactory.Instance.CreateOneButtonPopup("Welcome", "Hi", "Go", watch);
			Assert.Equal(new[] { "Out of chips|Get more?|Buy" }, shown);

			made[0].Dismiss();
			StandInPlayer.Frame();
			Assert.Equal(new[] { "Out of chips|Get more?|Buy", "Welcome|Hi|Go" }, shown);
		}

		/// <summary>The console's popup command: PopupManager shows a popup by its prefab's name through the displayer and hides it by that name.</summary>
		[Fact]
		public void APopupShownByItsPrefabNameShowsOneAtATimeAndHidesByThatName()
		{
			Service.Set(new UnityPrefabLoader());
			MakeLobbyPopupScene();
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			foreach (string name in new[] { "First", "Second" })
			{
				GameObject prefab = NGUITools.AddChild(prefabs);
				prefab.name = name;
				prefab.AddComponent<InfinitePopup>().fsm = prefab.AddComponent<PlayMakerFSM>();
				StandInPlayer.AddAsset(name, prefab);
			}
			Func<string, IList<string>> events = name => UnityEngine.Object.FindObjectsOfType<InfinitePopup>().Single(p => p.name == name).fsm.Fsm.EventsSent;

			PopupManager.Instance.ShowPopup("First");
			PopupManager.Instance.ShowPopup("Second");
			Assert.Equal(new[] { "POPUP_DISPLAYED" }, events("First"));
			Assert.Empty(events("Second"));

			IList<string> first = events("First");
			PopupManager.Instance.HidePopup("First");
			Assert.True(StandInPlayer.Run(() => events("Second").Count > 0, 5f), "the second popup did not show");
			Assert.Equal(new[] { "POPUP_DISPLAYED", "POPUP_DISMISSED" }, first);
			Assert.Equal(new[] { "POPUP_DISPLAYED" }, events("Second"));
		}

		[Fact]
		public void TheLobbysFeedbackButtonOpensTheFeedbackPopupThroughTheRouter()
		{
			new CasinoApp();
			new Wellezo.Poker.PokerRouter();
			MakeLobbyPopupScene();
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			NGUITools.AddChild(prefabs).AddComponent<FeedbackPopup>().name = FeedbackPopup.PopupName;
			StandInPlayer.AddAsset(FeedbackPopup.PopupName, prefabs.transform.GetChild(0).gameObject);
			FeedbackButton button = new GameObject("Feedback").AddComponent<FeedbackButton>();
			StandInPlayer.Frame();

			button.OnPress(true);
			Assert.Empty(UnityEngine.Object.FindObjectsOfType<FeedbackPopup>());
			button.OnPress(false);
			Assert.Single(UnityEngine.Object.FindObjectsOfType<FeedbackPopup>());
		}

		[Fact]
		public void ABannerHidesTheHudWhileItShows()
		{
			GameObject hud = new GameObject("HUD");
			hud.AddComponent<HUDView>();
			BannerPopup banner = new GameObject("Banner").AddComponent<BannerPopup>();
			StandInPlayer.Frame();

			banner.Display();
			Assert.False(hud.activeSelf);
			banner.DismissButtonClicked();
			StandInPlayer.Frame();
			Assert.True(hud.activeSelf);
			Assert.Equal(BannerPopup.ButtonClickedConstant, banner.buttonClicked);
		}

		[Fact]
		public void APopupWithADismissTimerGoesAwayWhenItsTimeIsUp()
		{
			Popup popup = MakePopup("timed");
			GameObject timer = new GameObject("Timer");
			timer.transform.parent = popup.transform;
			timer.AddComponent<DismissPopupOnTimer>().displayDuration = 0.3f;
			StandInPlayer.Frame();
			Assert.Empty(shown);
			Assert.True(StandInPlayer.Run(() => shown.Contains("timed dismissed"), 3f));
		}

		[Fact]
		public void ADelayedCallRunsAfterItsDelayUnlessItsRequesterCancelsIt()
		{
			new Wellezo.Poker.PokerApp();
			object kept = new object(), cancelled = new object();
			CasinoUtility.InvokeAfterDelay(kept, 1000, () => shown.Add("kept"));
			CasinoUtility.InvokeAfterDelay(cancelled, 500, () => shown.Add("cancelled"));
			CasinoUtility.CancelInvokeByRequester(cancelled);
			StandInPlayer.Frame();
			Assert.Empty(shown);
			Assert.True(StandInPlayer.Run(() => shown.Count > 0, 3f));
			Assert.Equal(new[] { "kept" }, shown);
		}
	}
}
