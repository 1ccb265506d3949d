using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Features.SitNGo;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class SitngoCard : SmartLobbyCard
	{
		[Tooltip ("Label that has the text for Buy in and fee. Will be dynamically updated")]
		public UILabel buyInAndFeeLabel;
		[Tooltip ("Label that has the text for the reward for 1st place. Will be dynamically updated")]
		public UILabel firstPlaceRewardLabel;

		private SitNGoFeature sitNGoFeature;

		private void Start ()
		{
		}

		protected override void OnDestroy()
		{
		}

		public void OnSitNGoFeatureInitialized(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		private void SetTableStakes(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		protected override void ExecutePlayAction()
		{
		}

		protected override void HandleEditPopupClosed()
		{
		}
        
		protected override void HandleEditPressed()
		{
		}

		private void UpdateUI()
		{
		}

	}
}
