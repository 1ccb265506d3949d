using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Localization;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.LuckyBonus;

namespace Wellezo.Poker.UI.Popups
{
	public class LuckyBonusPaytable : Popup, ILocalizeDataSource
	{
		private const string LuckyBonusPayTableTitleKey = "slots.payout.main_title";
		private const string MegaLuckyBonusPayTableTitleKey = "slots.payout.mega_lucky_bonus";

		private LuckyBonusFeature luckyBonusFeature;

		[UnityEngine.HideInInspector]
		public int goldAmountSelected = LuckyBonus.DefaultGoldAmount;

		[UnityEngine.HideInInspector]
		public bool isMegaLuckyBonus;

		/********************************************************
		*                           Start
		********************************************************/
		/// <summary>
		/// Use this for initialization
		/// </summary>
		public override void Start()
		{
		}

		/// <summary>
		/// The title key answers the mega lucky bonus title while this paytable shows the mega lucky bonus.
		/// </summary>
		public string GetLocalizedTextFromKey(string key)
		{
			if (key == LuckyBonusPayTableTitleKey && this.isMegaLuckyBonus)
			{
				key = MegaLuckyBonusPayTableTitleKey;
			}
			return Wellezo.Casino.Localization.LocalizationService.Get(key);
		}
	}
}
