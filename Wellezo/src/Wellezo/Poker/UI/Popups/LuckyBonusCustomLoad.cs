/*
 * Gathers what the LuckyBonus popup on the same object needs before its load is reported: the
 * LuckyBonusFeature, requested in Start, and the machine JSON text asset, requested by
 * DoCustomLoad. Either may arrive first. Each success callback sets its flag and calls
 * SetupWhenLoaded, which goes on only when both flags are set. It then builds a SlotMachineInfo
 * from the JSON and passes both to LuckyBonus.SetupUI. SetupUI raises luckyBonusPopupLoaded, and
 * its handler hands this game object to the stored PopupLoaded callback. A failed load logs a
 * warning, and the callback is never called.
 */
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	public class LuckyBonusCustomLoad : PopupCustomLoad
	{
		// Instance data

		public string luckyBonusJsonAssetName;

		private LuckyBonusFeature luckyBonusFeature;
		private string luckyBonusJsonString;
		private bool featureLoaded;
		private bool jsonLoaded;
		private PopupCustomLoad.PopupLoaded customLoadCompleteCallback;


		/********************************************************
		*                           Start
		********************************************************/
		/// <summary>
		/// Use this for initialization
		/// </summary>
		public void Start()
		{
			Wellezo.Casino.CasinoApp.Instance.features.Request(LuckyBonusFeature.Name, this.OnLuckyBonusFeatureLoaded);
		}

		/********************************************************
		*                           DoCustomLoad
		********************************************************/
		/// <summary>
		/// Dos the custom load.
		/// </summary>
		/// <param name="popupInstance">Popup instance.</param>
		/// <param name="popupLoaded">Popup loaded.</param>
		public override void DoCustomLoad(UnityEngine.GameObject popupInstance, PopupCustomLoad.PopupLoaded popupLoaded)
		{
			// Stored here and not called until both loads finish. JSON loading starts only after
			// this line, so the callback is set before SetupWhenLoaded can pass its check.
			this.customLoadCompleteCallback = popupLoaded;
			this.LoadLuckyBonusJson();
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		private void OnDestroy()
		{
			this.GetComponent<LuckyBonus>().luckyBonusPopupLoaded -= this.OnLuckyBonusPopupLoaded;
			this.customLoadCompleteCallback = null;
		}

		private void OnLuckyBonusFeatureLoaded(Feature feature, string name, bool successful)
		{
			// Returning leaves featureLoaded false, so setup never runs and the load is never
			// reported.
			if (!successful)
			{
				Wellezo.Core.Util.Log.Warning(LuckyBonusFeature.LogChannel, "The lucky bonus did not load");
				return;
			}
			this.luckyBonusFeature = (LuckyBonusFeature)feature;
			this.featureLoaded = true;
			this.SetupWhenLoaded();
		}

		private void LoadLuckyBonusJson()
		{
			Service.Get<UnityPrefabLoader>().Request(this.luckyBonusJsonAssetName, this.OnLuckyBonusJsonLoaded);
		}

		private void OnLuckyBonusJsonLoaded(string assetPath, UnityEngine.Object asset)
		{
			UnityEngine.TextAsset json = asset as UnityEngine.TextAsset;
			if (json == null)
			{
				Wellezo.Core.Util.Log.Warning(LuckyBonusFeature.LogChannel, "No lucky bonus machine at {0}", assetPath);
				return;
			}
			this.luckyBonusJsonString = json.text;
			this.jsonLoaded = true;
			this.SetupWhenLoaded();
		}

		/// <summary>
		/// Once both the feature and the machine's JSON are there, sets up the popup with them.
		/// </summary>
		private void SetupWhenLoaded()
		{
			if (!this.featureLoaded || !this.jsonLoaded)
			{
				return;
			}
			LuckyBonus luckyBonus = this.GetComponent<LuckyBonus>();
			// Subscribed before SetupUI because SetupUI raises the event right away; subscribing
			// afterwards would miss it.
			luckyBonus.luckyBonusPopupLoaded += this.OnLuckyBonusPopupLoaded;
			SlotMachineInfo machineInfo = new SlotMachineInfo(Wellezo.Core.Util.JsonUtils.ToCheckable(LitJson.JsonMapper.ToObject(this.luckyBonusJsonString)));
			luckyBonus.SetupUI(machineInfo, this.luckyBonusFeature);
		}

		private void OnLuckyBonusPopupLoaded(LuckyBonus luckyBonus)
		{
			// Unsubscribes before reporting, so a later raise of the event does not report the
			// load a second time.
			luckyBonus.luckyBonusPopupLoaded -= this.OnLuckyBonusPopupLoaded;
			this.customLoadCompleteCallback(this.gameObject);
		}
	}
}
