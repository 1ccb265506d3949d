using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.LuckyBonus;
using Wellezo.Casino.Utility;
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
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		private void OnDestroy()
		{
		}

		private void OnLuckyBonusFeatureLoaded(Feature feature, string name, bool successful)
		{
		}

		private void LoadLuckyBonusJson()
		{
		}

		private void OnLuckyBonusJsonLoaded(string assetPath, UnityEngine.Object asset)
		{
		}

		private void OnLuckyBonusPopupLoaded(LuckyBonus luckyBonus)
		{
		}
	}
}
