// The start (not part of the game): does what the Unity player does for the first scene. It creates the scene's
// root object with its components (PokerBootstrap and the NetReachabilityMonitor that its inspector field points
// at), then drives the stand-in engine's frames until the app quits or the given seconds have passed.
//   dotnet run --project host -- --seconds N --web-url http://127.0.0.1:PORT/ [--prefs FILE] [--guest | --facebook ID] [--table [--tip] [--all-in]]
//       [--friends] [--buddy ZID] [--console] [--automation-port PORT] [--goto NAME] [--play CARD] [--feedback RATING] [--slots THEME [--spins N] [--max-bet]]
//       [--windows-store SKU:NAME:PRICE ...] [--buy SKU] [--avatar N] [--daily-drip] [--profile ZID] [--gift ZID] [--inbox]
//       [--leagues-opt-out] [--pause-at SECONDS] [--delete-credentials] [--setting OPTION=on|off ...] [--sitngo-stake N]
//       [--guest-name NAME] [--private-chat ZID TEXT] [--stand-up]
// --prefs keeps the player's preferences (stored credentials among them) in FILE from one start to the next;
// --guest does what the player does on the Login screen to play as a guest, --facebook ID what the player does there
// to log in with Facebook as the Facebook user ID (the Facebook SDK stand-in's setting; "" cancels the login);
// --table, what the player does in the lobby to sit at a table with the most chips the table takes, opens the chat
// window of the table screen and says a line,
// and then calls or checks on each turn; after each hand it prints what the table screen's views (TableScene) show;
// --tip taps the dealer's Tip The Dealer button once it shows, --all-in raises all in on each turn; --stand-up leaves
// the table (PokerTableFeature.LeaveTable, its stand up) when the time is up.
// --goto does what a lobby button does: it asks the router for the named destination once the lobby shows (and its
// cards, LobbyScene, have loaded their features, which register the lobby's destinations); --play CARD presses the play
// button of the lobby's jump, sitngo or shootout card (--sitngo-stake N first picks that stake in the Sit-n-Go's table
// selector, SitNGoScene). The popups the game opens show through the scene's popup layer
// (PopupLayer, and LobbyPopups for those the messaging names), which prints what they show; --feedback RATING gives that
// rating with the feedback popup's first option; --setting OPTION=on|off taps the settings menu's toggle of that
// preference option (v, sfx, m, c, hhsm) once it shows. The lobby (LobbyScene) is built each time the lobby screen shows.
// --windows-store runs as the Windows store player, whose store sells the product (one option a product); --buy SKU taps
// that package on the buy page. --pause-at sends the app's pause (the player leaving the app) at that time.
// --avatar, --daily-drip, --profile, --gift, --inbox (ProfileScene), --leagues-opt-out (LeaguesScene) and
// --delete-credentials (DebugScene): see the README.
// --slots, what the player does with the lobby's slots card: open the machine of the theme and spin once, or --spins N
// times, at the bet the bet button raises as far as it goes with --max-bet (SlotsScene).
// --console types the lines of standard input into the game's debug console and prints its answers.
// --automation-port sets the port of the automation server (PokerHierarchyManager), which the scene then holds.
// --friends, what the player does with the lobby's friend list: open it (friends' presence is logged), join a friend's
// table from an invitation, and with --table invite the friends online to the table.
// --buddy ZID, what the player does with another player's add-buddy button: once in the lobby it asks ZID to be a buddy
// ("" asks no one); it accepts the buddy requests it gets on their banners (BuddyBanners).
// --private-chat ZID TEXT, what the player does in the social hub: tap ZID's chat button and type TEXT (PrivateChat).
// The web back end's address reaches the game through its own settings: the server list of AppConfig and the
// PlayerPrefs key under which ServerConfig finds the active server.
using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker;
using Wellezo.Poker.Features.Buddies;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Player;
using Wellezo.Poker.Smartfox;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;

namespace Host
{
	public static class Program
	{
		private const string ServerName = "host";

		private class HostServer : ServerConfig.Server
		{
			public HostServer(string baseUrl) : base(ServerName, baseUrl, "/poker/pokerkit/api/", baseUrl, "/images/", baseUrl + "/gameUnavailable") { }
		}

		public static int Main(string[] args)
		{
			float seconds = 10f;
			string webUrl = null;
			bool guest = false;
			bool facebook = false;
			bool table = false;
			bool standUp = false;
			string destination = null;
			string lobbyCard = null;
			bool friends = false;
			string buddy = null;
			bool console = false;
			string slots = null;
			string[] privateChat = null;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--seconds": seconds = float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture); break;
					case "--web-url": webUrl = args[++i].TrimEnd('/'); break;
					case "--prefs": Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", args[++i]); break;
					case "--guest": guest = true; break;
					case "--facebook": facebook = true; Environment.SetEnvironmentVariable(FB.UserIdSetting, args[++i]); break;
					case "--table": table = true; break;
					case "--tip": TableScene.tip = true; break;
					case "--all-in": TableScene.allIn = true; break;
					case "--stand-up": standUp = true; break;
					case "--goto": destination = args[++i]; break;
					case "--play": lobbyCard = args[++i]; break;
					case "--sitngo-stake": SitNGoScene.stake = int.Parse(args[++i]); break;
					case "--feedback": PopupLayer.feedbackRating = int.Parse(args[++i]); break;
					case "--setting": string[] tap = args[++i].Split('='); PopupLayer.settingTaps[tap[0]] = tap[1] == "on"; break;
					case "--windows-store": WindowsStoreProduct(args[++i]); break;
					case "--buy": PopupLayer.buySku = args[++i]; break;
					case "--delete-credentials": DebugScene.Add(); break;
					case "--pause-at": AppPause.At(float.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture)); break;
					case "--console": console = true; break;
					case "--automation-port": PlayerPrefs.SetInt(HierarchySocketCommunicationServer.PortKey, int.Parse(args[++i])); break;
					case "--friends": friends = true; break;
					case "--slots": slots = args[++i]; break;
					case "--spins": case "--max-bet": i = SlotsScene.Option(args, i); break;
					case "--buddy": buddy = args[++i]; break;
					case "--private-chat": privateChat = new[] { args[++i], args[++i] }; break;
					case "--leagues-opt-out": LeaguesScene.optOut = true; break;
					case "--avatar": case "--profile": case "--daily-drip": case "--gift": case "--inbox": case "--guest-name": i = ProfileScene.Option(args, i); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}
			if (webUrl == null)
			{
				Console.Error.WriteLine("usage: host --seconds N --web-url http://127.0.0.1:PORT/");
				return 2;
			}
			AppConfig.Instance.serverList = new ServerList { Servers = new ServerConfig.Server[] { new HostServer(webUrl) } };
			PlayerPrefs.SetString(ServerConfig.LeverKey, ServerName);

			float end = Time.realtimeSinceStartup + seconds;
			PopupLayer.Add();
			LobbyPopups.Add();
			LobbyScene.BuildWhenShown(lobbyCard != "shootout");
			SitNGoScene.Add();
			LoginPopups.Add();
			StartScene(GameObject.Find("Popups"), GameObject.Find("MainMenuScreenNew"), GameObject.Find("Lobby scene builder"));
			// With stored credentials the router goes to the lobby without the Login screen: log in only when it shows.
			if ((guest || facebook) && StandInPlayer.Run(() => ScreenShown(LoginScreen.Name) || ScreenShown(LobbyScreen.Name), seconds) && ScreenShown(LoginScreen.Name))
			{
				Console.WriteLine(facebook ? "[Host] Log in with Facebook" : "[Host] Play as guest");
				if (facebook)
				{
					CasinoApp.Instance.SetupUserInstance<FacebookUser>();
				}
				else
				{
					CasinoApp.Instance.SetupUserInstance<GuestUser>();
				}
				PokerRouter.Instance.BeginAuthFlow();
			}
			if ((destination != null || lobbyCard != null || SitNGoScene.stake >= 0) && StandInPlayer.Run(() => LobbyScene.current != null, end - Time.realtimeSinceStartup))
			{
				LobbyScene lobby = LobbyScene.current;
				lobby.WaitForTheCards(end);
				if (destination != null)
				{
					LeaguesScene.WaitForTheButton(destination, end);
					Console.WriteLine("[Host] Go to " + destination);
					PokerRouter.Instance.RequestDestination(destination);
				}
				if (SitNGoScene.stake >= 0)
				{
					SitNGoScene.ChooseStake(lobby, end);
				}
				if (lobbyCard != null)
				{
					lobby.Play(lobbyCard);
				}
				if (lobbyCard == "sitngo")
				{
					SitNGoScene.AtTheTable();
				}
			}
			if (slots != null && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup))
			{
				SlotsScene.PlayOnce(slots, end);
			}
			if (friends && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup))
			{
				Console.WriteLine("[Host] Open the friend list");
				CasinoApp.Instance.features.GetFeatureSafe<FriendPresenceFeature>(delegate(Feature feature, string name, bool successful)
				{
					if (successful)
					{
						((FriendPresenceFeature)feature).onInvitationReceived += zoomData => ((FriendPresenceFeature)feature).JoinFriend(zoomData.snUid);
					}
				});
				StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(FriendPresenceFeature.Name), end - Time.realtimeSinceStartup);
				FriendsPopup.Open(end);
			}
			if (buddy != null && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup))
			{
				BuddyBanners.Add();
				CasinoApp.Instance.features.GetFeatureSafe<BuddyRequestFeature>(delegate(Feature feature, string name, bool successful)
				{
					if (successful && buddy.Length > 0)
					{
						Console.WriteLine("[Host] Ask {0} to be my buddy", buddy);
						((BuddyRequestFeature)feature).SendBuddyRequest(buddy, buddy);
					}
				});
			}
			if (privateChat != null && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup)) PrivateChat.Run(privateChat[0], privateChat[1], end);
			if (ProfileScene.Asked && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup)) ProfileScene.Run(UnityEngine.Object.FindObjectOfType<LobbyScreen>().gameObject, end);
			// Heard from the join on (the table screen comes after the seats).
			bool atTable = false;
			TableState.SitStructureReceived += players => atTable = true;
			if (table && StandInPlayer.Run(() => ScreenShown(LobbyScreen.Name), end - Time.realtimeSinceStartup))
			{
				Console.WriteLine("[Host] Sit at a table");
				TableState.PlayerWithActionUpdated += CallOnMyTurn;
				TableState.BlindPosted += (player, amount, stack) => Console.WriteLine("[Host] Seat {0} posts a blind of {1}", player.seatNumber, amount);
				TableState.HoleCardsDealt += (first, second) => Console.WriteLine("[Host] My hole cards: {0}", Cards(first, second));
				TableState.FlopDealt += cards => Console.WriteLine("[Host] Flop: {0}", Cards(cards));
				TableState.StreetDealt += card => Console.WriteLine("[Host] Turn: {0}", Cards(card));
				TableState.RiverDealt += card => Console.WriteLine("[Host] River: {0}", Cards(card));
				TableState.HandWon += winners => winners.ForEach(w => Console.WriteLine("[Host] Seat {0} wins {1} with {2}; stack {3}", w.seatNumber, w.chipsWon, Wellezo.Casino.Localization.LocalizationService.Get(w.handDescription), w.newTableStack));
				TableState.PlayerWonByDefault += (player, stack, pots) => Console.WriteLine("[Host] Seat {0} wins, the others folded; stack {1}", player.seatNumber, stack);
				((PokerSession)SmartfoxConnectionManager.Instance.activeSession).JoinRoomAndBuyInAtMax(9, 50, 100, "normal");
				if (StandInPlayer.Run(() => ScreenShown(HoldemScreen.Name) && UnityEngine.Object.FindObjectOfType<HoldemScreen>().GetComponent<SeatManager>() != null, end - Time.realtimeSinceStartup))
				{
					Console.WriteLine("[Host] At the table screen: open the chat window and say a line");
					TableScene scene = TableScene.Open(UnityEngine.Object.FindObjectOfType<HoldemScreen>().gameObject);
					ReconnectBanners.Add();
					StandInPlayer.Run(null, 0.1f);
					scene.chatButton.ShowChatWindow("chat", null);
					scene.playerChat.SendChatMessage("good luck", Wellezo.Poker.UI.Chat.PlayerChatWindow.ChatMessageType.CustomMessage);
					TableState.PlayerWithActionUpdated -= CallOnMyTurn;
					scene.Play();
				}
			}
			FriendPresenceFeature presence = CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>();
			Predicate<FriendContainer> online = friend => friend.zoomFriendData != null && friend.zoomFriendData.isOnline;
			if (table && presence != null && StandInPlayer.Run(() => atTable && presence.friends.Exists(online), end - Time.realtimeSinceStartup))
			{
				foreach (FriendContainer friend in presence.friends.FindAll(online))
				{
					Console.WriteLine("[Host] Invite {0} to my table", friend.zid.stringValue);
					presence.InviteFriend(friend.zid.stringValue);
				}
			}
			StandInPlayer.Run(console ? TypeIntoTheConsole() : null, end - Time.realtimeSinceStartup);
			if (standUp && PokerTableFeature.CurrentTable != null && PokerTableFeature.CurrentTable.hasUserSeated)
			{
				Console.WriteLine("[Host] Stand up and leave the table with a stack of {0}", PokerTableFeature.CurrentTable.GetPlayerAtSeat(PokerTableFeature.CurrentTable.userSeat).tableStack);
				CasinoApp.Instance.features.GetFeature<PokerTableFeature>().LeaveTable();
				StandInPlayer.Run(null, 1f);
			}
			if (!StandInPlayer.quitRequested)
			{
				Application.Quit();
			}
			PlayerPrefs.Save();
			// The player ends the process on quit, whatever threads the game left running.
			Environment.Exit(0);
			return 0;
		}

		/// <summary>
		/// Lines read from standard input are typed into the game's console, one a frame, and its answer printed.
		/// </summary>
		private static Func<bool> TypeIntoTheConsole()
		{
			System.Collections.Concurrent.BlockingCollection<string> lines = new System.Collections.Concurrent.BlockingCollection<string>();
			new System.Threading.Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) lines.Add(line); }) { IsBackground = true }.Start();
			return () =>
			{
				string line;
				if (lines.TryTake(out line))
				{
					Console.WriteLine("[Console] > " + line);
					Console.WriteLine(GConsole.Eval(line));
				}
				return false;
			};
		}

		/// <summary>
		/// Runs as the Windows store player, whose store (the Windows store stand-in) sells the product "SKU:NAME:PRICE".
		/// </summary>
		private static void WindowsStoreProduct(string product)
		{
			Application.platform = RuntimePlatform.MetroPlayerX64;
			string[] parts = product.Split(':');
			Windows.ApplicationModel.Store.CurrentApp.store.products[parts[0]] = new System.Collections.Generic.KeyValuePair<string, decimal>(parts[1], decimal.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture));
		}

		internal static bool ScreenShown(string name)
		{
			ScreenManager screens = UnityEngine.Object.FindObjectOfType<ScreenManager>();
			return screens != null && screens.toScreen == name && !screens.isScreenLoading;
		}

		private static string Cards(params Card[] cards)
		{
			return string.Join(" ", Array.ConvertAll(cards, c => c.rank + "/" + c.suit));
		}

		internal static void CallOnMyTurn(PlayerData player, float seconds)
		{
			PokerTableFeature feature = CasinoApp.Instance.features.GetFeature<PokerTableFeature>();
			if (player != null && feature != null && player.seatNumber == feature.tableStateMachine.table.userSeat)
			{
				Console.WriteLine("[Host] My turn: call or check");
				feature.CallOrCheck();
			}
		}

		/// <summary>
		/// The first scene: one root object, Root (the console's tree starts from it), holding the bootstrap
		/// and the reachability monitor it is given, the debug console's commands, and the automation server
		/// when its port is set; its components wake together when the scene is loaded. The scene's other
		/// objects (the host's popup layer, the lobby's main menu and the lobby's builder) then stand under it.
		/// The scene's crash reporter uses the device log and the online tracker.
		/// </summary>
		public static GameObject StartScene(params GameObject[] sceneObjects)
		{
			Wellezo.Casino.Tracking.CrashReporter.Instance.useDeviceLog = true;
			Wellezo.Casino.Tracking.CrashReporter.Instance.useOnlineTracker = true;
			GameObject root = new GameObject("Root");
			root.SetActive(false);
			NetReachabilityMonitor monitor = root.AddComponent<NetReachabilityMonitor>();
			PokerBootstrap bootstrap = root.AddComponent<PokerBootstrap>();
			bootstrap.netReachabilityMonitor = monitor;
			root.AddComponent<CommandConsoleRegistry>();
			if (PlayerPrefs.HasKey(HierarchySocketCommunicationServer.PortKey))
			{
				root.AddComponent<PokerHierarchyManager>();
			}
			root.SetActive(true);
			foreach (GameObject sceneObject in sceneObjects)
			{
				sceneObject.transform.parent = root.transform;
			}
			return root;
		}
	}
}
