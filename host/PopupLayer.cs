// The start (not part of the game): the scene's popup layer as the first scene would hold it: the displayer
// (PopupDisplayer) with the popup queue its inspector names as its collection, and the scene's popup context; and the
// prefabs of the popups the lobby opens by name through the popup factory: the buy page (BuyPagePopup with its package
// list, BuyPageTableDataSource, and its custom load), the feedback popup (its option list, rating slider and submit button), the
// shootout's status popup (ShootoutPopup, with its Play Now), the messaging popup (title, body and OK button, which the
// player presses), the terms update popup (TOSUpdatePopup: title, body and its confirm button, which the player presses,
// with the lobby's main menu animator it tells), the settings menu (the preferences' toggles) and the popup without
// buttons (NoButtonPopup: title and body; the game-unavailable message), the one-button popup (OneButtonPopup: title,
// body and its OK button; e.g. a table not found) and the loading overlay (a blank placeholder). The prefabs
// are engine assets and are not written. Both outlive the scene loads. Each popup the displayer shows prints what it shows.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Payments;
using Wellezo.Casino.Unity.UI.Messaging;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.PlayerPreferences;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Poker.UI.Payments;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;

namespace Host
{
	public class PopupLayer : MonoBehaviour
	{
		/// <summary>The displayer with the collection the scene's inspector gives it.</summary>
		private class SceneDisplayer : PopupDisplayer
		{
			public void UseCollection(PopupCollection collection) { defaultCollection = collection; }
		}

		/// <summary>The package the player taps on the buy page (--buy SKU); null taps none.</summary>
		public static string buySku;

		/// <summary>The rating the player gives in the feedback popup, with its first option (--feedback); 0 gives none.</summary>
		public static int feedbackRating;

		/// <summary>The settings menu's toggles the player taps, by their preference option (--setting m=off).</summary>
		public static readonly Dictionary<string, bool> settingTaps = new Dictionary<string, bool>();

		/// <summary>The popup the displayer showed last.</summary>
		public static Popup lastShown;

		public static void Add()
		{
			GameObject root = new GameObject("Popups");
			root.SetActive(false);
			PopupQueue queue = root.AddComponent<PopupQueue>();
			queue.collectionTag = "Default";
			root.AddComponent<SceneDisplayer>().UseCollection(queue);
			root.AddComponent<PopupContext>().identifier = "Lobby";
			root.SetActive(true);
			DontDestroyOnLoad(root);

			GameObject holder = new GameObject("Popup prefabs");
			holder.SetActive(false);
			DontDestroyOnLoad(holder);
			GameObject buyPage = NGUITools.AddChild(holder);
			buyPage.name = BuyPagePopup.Name;
			BuyPagePopup popup = buyPage.AddComponent<BuyPagePopup>();
			popup.headlineLabel = buyPage.AddComponent<UILabel>();
			popup.buyPageItemsDataSource = NGUITools.AddChild(buyPage).AddComponent<BuyPageTableDataSource>();
			buyPage.AddComponent<BuyPageCustomLoad>().buypagepopup = popup;
			buyPage.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(BuyPagePopup.Name, buyPage);

			GameObject feedback = NGUITools.AddChild(holder);
			feedback.name = FeedbackPopup.PopupName;
			FeedbackPopup feedbackPopup = feedback.AddComponent<FeedbackPopup>();
			feedbackPopup.categoryPopupList = feedback.AddComponent<UIPopupList>();
			feedbackPopup.ratingSlider = feedback.AddComponent<UISlider>();
			feedbackPopup.ratingSlider.numberOfSteps = 5;
			feedbackPopup.submitButton = feedback.AddComponent<UIButton>();
			feedback.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(FeedbackPopup.PopupName, feedback);

			GameObject shootoutStatus = NGUITools.AddChild(holder);
			shootoutStatus.name = ShootoutCard.StatusPopupName;
			shootoutStatus.AddComponent<ShootoutPopup>();
			shootoutStatus.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(ShootoutCard.StatusPopupName, shootoutStatus);

			GameObject message = NGUITools.AddChild(holder);
			message.name = "MessagingPopup";
			message.AddComponent<MessagingPopup>().jsonControlledObjects = Labels(message, "title", "body", "ok");
			message.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(message.name, message);

			// The lobby's main menu, whose animator the terms update popup tells when it closes.
			DontDestroyOnLoad(new GameObject("MainMenuScreenNew").AddComponent<Animator>().gameObject);
			GameObject terms = NGUITools.AddChild(holder);
			terms.name = "TOSUpdatePopup";
			TOSUpdatePopup termsPopup = terms.AddComponent<TOSUpdatePopup>();
			termsPopup.jsonControlledObjects = Labels(terms, "title", "body");
			GameObject confirm = NGUITools.AddChild(terms);
			confirm.name = "confirm";
			TableScene.Field(termsPopup, "confirmButton", confirm);
			terms.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(terms.name, terms);

			AddSettingsMenu(holder).gameObject.AddComponent<PopupLayer>();
			AddNoButtonPopup(holder);

			// The one-button popup (title, body and the arrangement its button prefab goes in) and its OK button.
			GameObject oneButton = NGUITools.AddChild(holder);
			oneButton.name = "OneButtonPopup";
			OneButtonPopup oneButtonPopup = oneButton.AddComponent<OneButtonPopup>();
			oneButtonPopup.titleLabel = NGUITools.AddChild(oneButton).AddComponent<UILabel>();
			oneButtonPopup.bodyLabel = NGUITools.AddChild(oneButton).AddComponent<UILabel>();
			NGUITools.AddChild(oneButton).name = "-ButtonArrangement";
			oneButton.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(oneButton.name, oneButton);
			GameObject okButton = NGUITools.AddChild(holder);
			okButton.name = "PopupWhiteButton";
			okButton.AddComponent<OneButtonGrid>().button1Label = okButton.AddComponent<UILabel>();
			StandInPlayer.AddAsset(okButton.name, okButton);

			// The loading overlay the spinners and the popup factory show while something loads: a blank placeholder.
			GameObject loadingOverlay = NGUITools.AddChild(holder);
			loadingOverlay.name = "LoadingOverlay";
			loadingOverlay.AddComponent<UIWidget>();
			StandInPlayer.AddAsset(loadingOverlay.name, loadingOverlay);
		}

		/// <summary>The popup without buttons (NoButtonPopup, an InfinitePopup: title and body), which the router shows while the game is unavailable.</summary>
		public static InfinitePopup AddNoButtonPopup(GameObject holder)
		{
			GameObject prefab = NGUITools.AddChild(holder);
			prefab.name = "NoButtonPopup";
			InfinitePopup popup = prefab.AddComponent<InfinitePopup>();
			popup.titleLabel = NGUITools.AddChild(prefab).AddComponent<UILabel>();
			popup.bodyLabel = NGUITools.AddChild(prefab).AddComponent<UILabel>();
			prefab.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(prefab.name, prefab);
			return popup;
		}

		/// <summary>The labels of a messaging popup prefab, one a prefix of the server's values ("ok" is its button).</summary>
		private static JsonToGameObjectMapping[] Labels(GameObject popup, params string[] prefixes)
		{
			List<JsonToGameObjectMapping> mappings = new List<JsonToGameObjectMapping>();
			foreach (string prefix in prefixes)
			{
				GameObject part = NGUITools.AddChild(popup);
				part.name = prefix;
				part.AddComponent<UILabel>();
				mappings.Add(new JsonToGameObjectMapping { target = part, prefix = prefix, isButton = prefix == "ok" });
			}
			return mappings.ToArray();
		}

		/// <summary>The settings menu prefab (SettingsMenu, the name its button asks for): the preferences' toggles.</summary>
		public static PlayerPreferencesMenu AddSettingsMenu(GameObject holder)
		{
			GameObject settings = NGUITools.AddChild(holder);
			settings.name = "SettingsMenu";
			settings.AddComponent<SettingsMenu>();
			PlayerPreferencesMenu preferences = settings.AddComponent<PlayerPreferencesMenu>();
			preferences.vibrateToggle = NGUITools.AddChild(settings).AddComponent<UIToggle>();
			preferences.soundFxToggle = NGUITools.AddChild(settings).AddComponent<UIToggle>();
			preferences.musicToggle = NGUITools.AddChild(settings).AddComponent<UIToggle>();
			preferences.chatBubbleToggle = NGUITools.AddChild(settings).AddComponent<UIToggle>();
			preferences.hideHandStrengthMeterToggle = NGUITools.AddChild(settings).AddComponent<UIToggle>();
			StandInPlayer.AddAsset(settings.name, settings);
			return preferences;
		}

		private void Awake()
		{
			GetComponent<Popup>().displayed += (popup, e) => StartCoroutine(Shown(popup));
		}

		/// <summary>Taps the package's cell (its BuyPageItemCreatorButton, as the cell prefab holds it) and prints the outcome and the balance.</summary>
		private IEnumerator Buy(BuyPageTableDataSource packages)
		{
			string outcome = null;
			PurchaseManager.Instance.purchaseCanceled += item => outcome = "canceled";
			PurchaseManager.Instance.purchaseFailed += (item, message, details) => outcome = "failed: " + message;
			PurchaseManager.Instance.purchaseFailedPreAppStore += (item, message) => outcome = "failed before the store: " + message;
			PurchaseManager.Instance.purchaseCompleted += (amount, quantity, type, sku, item) => outcome = "completed: " + quantity;
			long balance = Economy.EconomyManager.Instance.GetBalance("chips");
			for (int i = 0; i < packages.GetCellCount(); i++)
			{
				CheckableDictionary cell = packages.GetTableCellDataAtIndex(i);
				if (((PurchaseableItem)cell[PurchaseItemsTableDataSource.ChipProductKey]).id == buySku)
				{
					Console.WriteLine("[Host] Tap the package {0} ({1})", buySku, cell[PurchaseItemsTableDataSource.ItemNameKey]);
					BuyPageItemCreatorButton button = NGUITools.AddChild(packages.gameObject).AddComponent<BuyPageItemCreatorButton>();
					button.dictionaryKey = PurchaseItemsTableDataSource.ChipProductKey;
					button.UpdateFromDictionary(cell);
					button.OnPress(true);
					button.OnPress(false);
					for (float end = Time.realtimeSinceStartup + 5f; outcome == null && Time.realtimeSinceStartup < end; )
					{
						yield return null;
					}
					Console.WriteLine("[Host] Purchase {0}; chips balance {1} before, {2} after", outcome ?? "gave no answer", balance, Economy.EconomyManager.Instance.GetBalance("chips"));
					yield break;
				}
			}
			Console.WriteLine("[Host] No package " + buySku + " on the buy page");
		}

		/// <summary>Prints what the popup shows once its content has come.</summary>
		private IEnumerator Shown(Popup popup)
		{
			Console.WriteLine("[Host] Popup shown: " + popup.name);
			lastShown = popup;
			if (popup is InfinitePopup)
			{
				Console.WriteLine("[Host] Popup without buttons: {0} / {1}", popup.PopupTitle, popup.Body);
				yield break;
			}
			if (popup.GetType() == typeof(OneButtonPopup) && popup.titleLabel != null)
			{
				// The plain one-button popup (not the buy page, which derives from it, nor the inbox, which shows a list in it):
				// the player reads it and closes it with its OK button; the next popup comes after it.
				Console.WriteLine("[Host] One-button popup: {0} / {1}; screen {2}; OK", popup.titleLabel.text, popup.bodyLabel.text, Wellezo.Casino.Unity.UI.ScreenManager.Instance.toScreen);
				popup.Dismiss();
				yield break;
			}
			BuyPagePopup buyPage = popup as BuyPagePopup;
			FeedbackPopup feedback = popup as FeedbackPopup;
			BaseMessagingPopup message = popup as BaseMessagingPopup;
			PlayerPreferencesMenu preferences = popup.GetComponent<PlayerPreferencesMenu>();
			if (preferences != null)
			{
				yield return null;
				Console.WriteLine("[Host] Settings: vibrate {0}, sound {1}, music {2}, chat bubbles {3}, hide hand strength meter {4}", preferences.vibrateToggle.value, preferences.soundFxToggle.value,
					preferences.musicToggle.value, preferences.chatBubbleToggle.value, preferences.hideHandStrengthMeterToggle.value);
				UIToggle[] toggles = { preferences.vibrateToggle, preferences.soundFxToggle, preferences.musicToggle, preferences.chatBubbleToggle, preferences.hideHandStrengthMeterToggle };
				string[] options = { PlayerPreferencesFeature.OptionVibrate, PlayerPreferencesFeature.OptionSoundFX, PlayerPreferencesFeature.OptionMusic,
					PlayerPreferencesFeature.OptionChatBubble, PlayerPreferencesFeature.OptionHideHandStrengthMeter };
				foreach (KeyValuePair<string, bool> tap in settingTaps)
				{
					int option = Array.IndexOf(options, tap.Key);
					Console.WriteLine("[Host] Tap the settings toggle {0}: {1}", tap.Key, option < 0 ? "no such toggle" : tap.Value ? "on" : "off");
					if (option >= 0)
					{
						toggles[option].value = tap.Value;
					}
				}
				yield break;
			}
			if (message != null)
			{
				// The player reads the server's message and accepts it (the OK button; the terms update's confirm button); the next one comes after it.
				Transform confirm = message.transform.Find("confirm");
				Console.WriteLine("[Host] {0}: {1}", confirm != null ? "Terms update" : "Message", string.Join(" / ", Array.ConvertAll(message.jsonControlledObjects, m => m.target.GetComponent<UILabel>().text)));
				(confirm ?? message.transform.Find("ok")).gameObject.SendMessage("OnPress", confirm != null);
				yield break;
			}
			// The buy page shows once its custom load has seen it initialized (its packages, or none).
			for (float end = Time.realtimeSinceStartup + 5f; Time.realtimeSinceStartup < end; )
			{
				if (buyPage != null)
				{
					List<string> packages = new List<string>();
					for (int i = 0; i < buyPage.buyPageItemsDataSource.GetCellCount(); i++)
					{
						CheckableDictionary cell = buyPage.buyPageItemsDataSource.GetTableCellDataAtIndex(i);
						packages.Add(cell[PurchaseItemsTableDataSource.ItemNameKey] + " for " + cell[PurchaseItemsTableDataSource.ItemPriceKey]);
					}
					Console.WriteLine("[Host] Buy page ({0}): {1}", buyPage.displaySuccess, packages.Count > 0 ? string.Join("; ", packages) : buyPage.ztrackErrorMessage);
					if (buySku != null)
					{
						yield return StartCoroutine(Buy(buyPage.buyPageItemsDataSource));
					}
					yield break;
				}
				if (feedback != null && feedback.categoryPopupList.items.Count > 0)
				{
					Console.WriteLine("[Host] Feedback popup options: " + string.Join("; ", feedback.categoryPopupList.items));
					if (feedbackRating > 0)
					{
						Console.WriteLine("[Host] Give the feedback: rating {0}, \"{1}\"", feedbackRating, feedback.categoryPopupList.items[0]);
						feedback.categoryPopupList.value = feedback.categoryPopupList.items[0];
						feedback.SendMessage("OnCategoryChanged");
						feedback.ratingSlider.value = (feedbackRating - 1) / (float)(feedback.ratingSlider.numberOfSteps - 1);
						feedback.OnSubmit();
					}
					yield break;
				}
				yield return null;
			}
		}
	}
}
