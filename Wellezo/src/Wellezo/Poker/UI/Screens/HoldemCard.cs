/*
 * A smart lobby card with a play-now button and labels for the maximum buy-in, the selected player
 * count and the game speed. It stores buy-in limits and blinds as long amounts, along with the
 * player count and game speed. It overrides the base card's play, edit-pressed and edit-closed
 * hooks and OnDestroy.
 */
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.SmartLobby;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using UnityEngine;
using Wellezo.Poker.Features.PlayNow.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Tracking;

namespace Wellezo.Poker.UI.Screens
{
	public class HoldemCard : SmartLobbyCard
	{
		[Tooltip ("Button for Play Now")]
		public GameObject playNowButton;
		[Tooltip ("Label to display the maximum buy in")]
		public UILabel maxBuyInLabel;
		[Tooltip ("Label to display the currently selected number of players")]
		public UILabel playerCountLabel;
		[Tooltip ("Label to display the currently selected game speed")]
		public UILabel gameSpeedLabel;
		private PlayNow playNow;
        
		private long maxBuyIn;
		private long minBuyIn;
		private int playerCount;
		private string gameSpeed;
		private long smallBlind;
		private long bigBlind;

		private void Awake()
		{
		}

		protected override void OnDestroy()
		{
		}
        
		/// <summary>
		/// Has the feature request callback shape of feature, name and success flag that other
		/// cards here pass to features.Request.
		/// </summary>
		private void PlayNowLoaded(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}
        
		/// <summary>
		/// Load the saved buy in, gameSpeed and player count
		/// </summary>
		private void LoadSavedPreferences()
		{
		}
        
		/// <summary>
		/// Update all the corresponding labels
		/// </summary>
		private void UpdateLabels()
		{
		}

		/// <summary>
		/// Has the same request callback shape as PlayNowLoaded.
		/// </summary>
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
	}
}
