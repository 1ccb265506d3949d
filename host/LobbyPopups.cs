// The start (not part of the game): the prefabs of the lobby popups that the web back end's messaging names, as the
// game's resources would hold them: the lucky bonus (LuckyBonus, with its custom load and the name of its machine's
// JSON asset, its reel container, banner and chips labels), the lobby first-time grant (LobbyFtuePopup: its grant
// labels and claim button) and the daily sweepstakes (Sweepstakes: its prize and count-down labels); and the
// customized sale (CustomizedSalePopup, its other offers label) that the Get Chips button opens. The prefabs are engine
// assets and are not written. Each prints what it shows once displayed and does what the player does there: the
// lucky bonus spins twice (the second before the next eligible time) and closes, the first-time grant is claimed, the
// sweepstakes are read and closed (its X), and the sale's other offers open the buy page.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.UI;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Unity.CustomizedSale;

namespace Host
{
	public class LobbyPopups : MonoBehaviour
	{
		public const string LuckyBonusMachineAsset = "LuckyBonus/LuckyBonusMachine";

		public static void Add()
		{
			GameObject holder = new GameObject("Lobby popup prefabs");
			holder.SetActive(false);
			DontDestroyOnLoad(holder);

			GameObject luckyBonus = Prefab(holder, "LuckyBonus");
			luckyBonus.AddComponent<LuckyBonusCustomLoad>().luckyBonusJsonAssetName = LuckyBonusMachineAsset;
			LuckyBonus bonus = luckyBonus.AddComponent<LuckyBonus>();
			bonus.reelContainer = NGUITools.AddChild(luckyBonus).AddComponent<SlotsReelContainer>();
			bonus.bannerLabel = NGUITools.AddChild(luckyBonus).AddComponent<UILabel>();
			bonus.totalChipsLabel = NGUITools.AddChild(luckyBonus).AddComponent<UILabel>();

			LobbyFtuePopup ftue = Prefab(holder, "LobbyFtuePopup").AddComponent<LobbyFtuePopup>();
			ftue.welcomeSubBody = NGUITools.AddChild(ftue.gameObject).AddComponent<UILabel>();
			ftue.welcomeSubBody.text = "Welcome! Here are <val> chips to start";
			ftue.chipLabel = NGUITools.AddChild(ftue.gameObject).AddComponent<UILabel>();
			ftue.button = NGUITools.AddChild(ftue.gameObject);

			SweepstakesPopup sweepstakes = Prefab(holder, SweepstakesPopup.PopupName).AddComponent<SweepstakesPopup>();
			sweepstakes.prizeAmountLabel = NGUITools.AddChild(sweepstakes.gameObject).AddComponent<UILabel>();
			sweepstakes.countDownLabel = NGUITools.AddChild(sweepstakes.gameObject).AddComponent<UILabel>();

			CustomizedSalePopup sale = Prefab(holder, CustomizedSaleFeature.PopupName).AddComponent<CustomizedSalePopup>();
			sale.otherOffersLabel = NGUITools.AddChild(sale.gameObject).AddComponent<UILabel>();
		}

		private static GameObject Prefab(GameObject holder, string name)
		{
			GameObject prefab = NGUITools.AddChild(holder);
			prefab.name = name;
			prefab.AddComponent<LobbyPopups>();
			StandInPlayer.AddAsset(name, prefab);
			return prefab;
		}

		private void Awake()
		{
			GetComponent<Popup>().displayed += (popup, e) => StartCoroutine(Shown(popup));
			LobbyFtuePopup ftue = GetComponent<LobbyFtuePopup>();
			if (ftue != null)
			{
				ftue.dismissed += (popup, e) => Console.WriteLine(ftue.chipLabel.text == null ? "[Host] Lobby first-time grant: none (claimed before); the popup went" : "[Host] Lobby first-time grant claimed");
			}
		}

		/// <summary>Waits up to five seconds for the condition.</summary>
		private static IEnumerator Until(Func<bool> condition)
		{
			for (float end = Time.realtimeSinceStartup + 5f; !condition() && Time.realtimeSinceStartup < end; )
			{
				yield return null;
			}
		}

		private IEnumerator Shown(Popup popup)
		{
			LuckyBonus luckyBonus = popup as LuckyBonus;
			LobbyFtuePopup ftue = popup as LobbyFtuePopup;
			SweepstakesPopup sweepstakes = popup as SweepstakesPopup;
			CustomizedSalePopup sale = popup as CustomizedSalePopup;
			if (luckyBonus != null)
			{
				LuckyBonusFeature feature = Wellezo.Casino.CasinoApp.Instance.features.GetFeature<LuckyBonusFeature>();
				Console.WriteLine("[Host] Lucky bonus: {0}", luckyBonus.bannerLabel.text ?? "no free spin yet");
				for (int spin = 1; spin <= 2; spin++)
				{
					Console.WriteLine("[Host] Lucky bonus: tap spin");
					luckyBonus.Spin();
					yield return StartCoroutine(Until(() => feature.requestStatus != LuckyBonusFeature.SpinSlotRequestStatus.Sent));
					if (feature.requestStatus == LuckyBonusFeature.SpinSlotRequestStatus.Success)
					{
						Console.WriteLine("[Host] Lucky bonus spin: {0}; won {1}; next free spin at {2:u}", string.Join(" ", Enumerable.Range(0, feature.reelSymbols.Count).Select(i => feature.reelSymbols[i])), luckyBonus.totalChipsLabel.text,
							DateTimeOffset.FromUnixTimeSeconds(feature.nextEligibleTime).UtcDateTime);
					}
					else
					{
						Console.WriteLine("[Host] Lucky bonus spin refused: the next free spin is at {0:u}", DateTimeOffset.FromUnixTimeSeconds(feature.nextEligibleTime).UtcDateTime);
					}
				}
				luckyBonus.OnClose();
			}
			else if (ftue != null)
			{
				yield return StartCoroutine(Until(() => ftue.chipLabel.text != null));
				Console.WriteLine("[Host] Lobby first-time grant: {0} / {1}; chips {2}", ftue.chipLabel.text, ftue.welcomeSubBody.text, SlotsUserData.Instance.chips);
				ftue.OnClaimButtonClick();
				ftue.AutoDismiss();
			}
			else if (sweepstakes != null)
			{
				yield return StartCoroutine(Until(() => sweepstakes.prizeAmountLabel.text != null && sweepstakes.countDownLabel.text != null));
				Console.WriteLine("[Host] Daily sweepstakes: prize {0}, ends in {1}", sweepstakes.prizeAmountLabel.text, sweepstakes.countDownLabel.text);
				sweepstakes.Dismiss();
			}
			else if (sale != null)
			{
				CustomizedSaleFeature feature = Wellezo.Casino.CasinoApp.Instance.features.GetFeature<CustomizedSaleFeature>(CustomizedSaleFeature.Name);
				Console.WriteLine("[Host] Customized sale: {0} / {1}; packages: {2}; {3}", feature.titleText, feature.bodyText,
					string.Join(", ", feature.saleItems.ConvertAll(item => item.quantity + " chips for " + item.dollars)), sale.otherOffersLabel.text);
				Console.WriteLine("[Host] Customized sale: tap other offers");
				sale.OnStandardBuyPageClick();
			}
		}
	}
}
