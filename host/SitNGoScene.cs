// The start (not part of the game): the Sit-n-Go's prefabs as the game's resources would hold them, and what the
// player does with them. The table selector (SitNGoTableSelectorPopup: its stakes, buy-in and fee, and the first,
// second and third prizes labels, its stakes slider with the prefab loader of its Fine Tunable Slider, its close, Play
// Now and Buy Chips buttons) prints each stake it offers; --sitngo-stake N picks the stake N there (0 is the first) and
// closes it, as the player does with the lobby card's edit button, or taps Buy Chips when the play button is disabled.
// At the table (the table screen holds the TournamentOverNotification), the host calls or checks on each turn, prints
// the tournament's start and, on its end, the place and prize with what the tournament-over banner
// (TournamentOverPopup) shows. The prefabs are engine assets and are not written.
using System;
using System.Collections;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.Table;

namespace Host
{
	public class SitNGoScene : MonoBehaviour
	{
		private const string SliderPrefabName = "FineTunableSlider";

		/// <summary>The stake the player picks in the table selector (--sitngo-stake N); -1 picks none.</summary>
		public static int stake = -1;

		private static string tournamentOver;

		private bool printed;

		public static void Add()
		{
			GameObject holder = new GameObject("Sit-n-Go prefabs");
			holder.SetActive(false);
			DontDestroyOnLoad(holder);
			GameObject slider = NGUITools.AddChild(holder);
			slider.name = SliderPrefabName;
			slider.AddComponent<FineTunableSlider>();
			StandInPlayer.AddAsset(SliderPrefabName, slider);

			GameObject selector = NGUITools.AddChild(holder);
			selector.name = SitNGoFeature.TableSelectorPopupName;
			TableStakeSlider stakes = NGUITools.AddChild(selector).AddComponent<TableStakeSlider>();
			stakes.tableType = "sitngo";
			stakes.prefabLoader = stakes.gameObject.AddComponent<PrefabLoaderDependency>();
			stakes.prefabLoader.PrefabNames = new[] { SliderPrefabName };
			SitNGoTableSelectorPopup popup = selector.AddComponent<SitNGoTableSelectorPopup>();
			popup.tableStakeSlider = stakes;
			popup.stakesLabel = NGUITools.AddChild(selector).AddComponent<UILabel>();
			popup.firstPlaceLabel = NGUITools.AddChild(selector).AddComponent<UILabel>();
			popup.secondPlaceLabel = NGUITools.AddChild(selector).AddComponent<UILabel>();
			popup.thirdPlaceLabel = NGUITools.AddChild(selector).AddComponent<UILabel>();
			popup.closeWindowButton = NGUITools.AddChild(selector);
			popup.playNowButton = NGUITools.AddChild(selector).AddComponent<UIButton>();
			popup.buyChipsButton = NGUITools.AddChild(selector).AddComponent<UIButton>();
			selector.AddComponent<SitNGoScene>();
			StandInPlayer.AddAsset(selector.name, selector);

			GameObject banner = NGUITools.AddChild(holder);
			banner.name = TournamentOverNotification.PopupName;
			TournamentOverPopup over = banner.AddComponent<TournamentOverPopup>();
			over.titleLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
			over.subTitleLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
			over.experienceLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
			banner.AddComponent<SitNGoScene>();
			StandInPlayer.AddAsset(banner.name, banner);
		}

		/// <summary>Presses the lobby's Sit-n-Go card's edit button: the selector opens, and the host picks the stake there.</summary>
		public static void ChooseStake(LobbyScene lobby, float end)
		{
			Console.WriteLine("[Host] Press the Sit-n-Go card's edit button");
			lobby.sitngo.OnEditPressed();
			StandInPlayer.Run(() => FindObjectOfType<SitNGoTableSelectorPopup>() == null, end - Time.realtimeSinceStartup);
			Console.WriteLine("[Host] Sit-n-Go card: fee {0}, first prize {1}", lobby.sitngo.buyInAndFeeLabel.text, lobby.sitngo.firstPlaceRewardLabel.text);
		}

		/// <summary>
		/// At the Sit-n-Go's table: the table screen holds the tournament-over notification from its scene's load on (a
		/// tournament may end in the frame the screen is shown), and the player calls or checks on each turn.
		/// </summary>
		public static void AtTheTable()
		{
			TableState.TournamentStarted += () => Console.WriteLine("[Host] Tournament started");
			TableState.TournamentOver += (place, chips, experience) => tournamentOver = string.Format("place {0}, prize {1}", place, chips);
			TableState.PlayerWithActionUpdated += Program.CallOnMyTurn;
			DontDestroyOnLoad(new GameObject("Table scene builder", typeof(TableSceneBuilder)));
		}

		/// <summary>Builds the table screen's object as its scene holds it, with the tournament-over notification.</summary>
		private class TableSceneBuilder : MonoBehaviour
		{
			private void OnLevelWasLoaded(int level)
			{
				if (Application.loadedLevelName == HoldemScreen.Name)
				{
					new GameObject(HoldemScreen.Name, typeof(TournamentOverNotification));
				}
			}
		}

		private void Awake()
		{
			GetComponent<Popup>().displayed += (popup, e) => StartCoroutine(this.Shown(popup));
		}

		private IEnumerator Shown(Popup popup)
		{
			if (this.printed)
			{
				yield break;
			}
			this.printed = true;
			yield return null;
			TournamentOverPopup over = popup as TournamentOverPopup;
			if (over != null)
			{
				// The banner's texts are set as it is shown.
				for (float end = Time.realtimeSinceStartup + 5f; string.IsNullOrEmpty(over.subTitleLabel.text) && Time.realtimeSinceStartup < end; )
				{
					yield return null;
				}
				Console.WriteLine("[Host] Tournament over: {0}; the banner shows \"{1}\" / \"{2}\"", tournamentOver, over.titleLabel.text, over.subTitleLabel.text);
				yield break;
			}
			SitNGoTableSelectorPopup selector = (SitNGoTableSelectorPopup)popup;
			for (float end = Time.realtimeSinceStartup + 5f; !selector.tableStakeSlider.isInitialized && Time.realtimeSinceStartup < end; )
			{
				yield return null;
			}
			FineTunableSlider slider = selector.tableStakeSlider.slider;
			int steps = Math.Max(1, slider.numberOfSteps);
			float shown = slider.value;
			for (int i = 0; i < steps; i++)
			{
				slider.value = steps > 1 ? i / (float)(steps - 1) : 0f;
				Console.WriteLine("[Host] Sit-n-Go selector, stake {0}: buy-in + fee {1}; prizes {2}, {3}, {4}; play button enabled {5}, Buy Chips shown {6}", i, selector.stakesLabel.text,
					selector.firstPlaceLabel.text, selector.secondPlaceLabel.text, selector.thirdPlaceLabel.text, selector.playNowButton.isEnabled, selector.buyChipsButton.gameObject.activeSelf);
			}
			slider.value = shown;
			if (stake >= 0)
			{
				slider.value = steps > 1 ? stake / (float)(steps - 1) : 0f;
				bool canPlay = selector.playNowButton.isEnabled;
				Console.WriteLine(canPlay ? "[Host] Pick stake {0} and close the selector" : "[Host] Pick stake {0}: the play button is disabled; tap Buy Chips", stake);
				(canPlay ? selector.closeWindowButton : selector.buyChipsButton.gameObject).SendMessage("OnClick");
			}
		}
	}
}
