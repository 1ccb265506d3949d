using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Chat;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.Buddies;
using BuddyRequestStatus = Wellezo.Casino.Platform.SmartFox.Packets.Response.CardOptions.BuddyRequestStatus;
using Wellezo.Poker.Requests.ChipGifts;
using Wellezo.Poker.Unity.Profile;
using Wellezo.Poker.UI.Popups;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Profile
{
	public class ProfilePopup : global::Wellezo.Casino.Unity.UI.Popups.Popup
	{
		private const int BestHandSize = 5;
		private const int abbreviatedNumberDecimals = 0;
		private const int abbreviatedNumberWholeDigits = 11;
		private const int abbreviatedNumberMinThreshold = 4; // 4 to stop at 10k
		private const int levelXpEndMaxLevelThreshold = -1;

		private const string AbuseCategoryKey = "abuseCategory";
		private const string ResultKey = "res";

		public UserProfile userProfile;

		public UIInput playerName;
		public BoxCollider playerNameCollider; // used for enable/disable changing name

		public UILabel totalChips;
		public UILabel totalChipsOpponent;
		public UILabel handsPlayed;
		public UILabel handsWon;
		public UILabel handsWonPercentage;

		public UILabel bestHandName;
		public GameObject bestHandAnchor;

		public UILabel biggestPotWon;

		public UITexture profilePic;

		public UILabel xpLevel;
		public UILabel xpTitle;
		public UILabel xpToNextLevel;
		public UILabel levelForNextTitle;
		public UILabel xpLevelOpponent;
		public UILabel xpTitleOpponent;
		public UILabel chipRewardForNextLevel;
		public UISprite levelUpRewardBadge;

		public GameObject reportMenu;

		public UIToggle muteToggle;

		public GameObject addBuddyButton;
		public UILabel addBuddyLabel;
		public GameObject pendingBuddyIcon;
		public UILabel pendingBuddyLabel;
		public GameObject chipGiftButton;

		private string profilePicUrl;

		private PokerUserData pokerUserData;

		//
		// Feature Details
		//
		private SmartfoxChat chatFeature;
		private BuddyRequestFeature buddyRequests;
		private FriendListFeature friendList;

		private int LoadedCards;
		private List<Casino.Platform.Card> bestHandCards;

		private int initialTextureWidth;
		private int initialTextureHeight;
		private LoadingSpinner loadingSpinner;

		private bool isMuted
		{
			set
			{
			}
		}

		public override void Start()
		{
		}

		/**************
		* WaitForCardPrefabsToLoad
		* @return void
		***************/
		private void WaitForCardPrefabsToLoad()
		{
		}

		/**************
		* LoadProfilePic
		*	load the profile picture
		* @return void
		***************/
		private void LoadProfilePic()
		{
		}

		/**************
		* AssignRandomAvatar downloads avatar from the server.
		* @param FeatureFramework.Feature: feature
		* @param string: name
		* @param bool: successful
		* @return void
		***************/
		private void AssignRandomAvatar(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		/*********************************************************
		 *                    HandleSelectAvatarRequest
		 ********************************************************/
		/// <summary>
		/// Uses response of request to checks for an success
		/// </summary>
		 /// <param name="response">Ajax Response from the server.</param>
		private void HandleSelectAvatarRequest(AjaxResponse response)
		{
		}

		/*********************************************************
		 *                    ShowBigProfilePic
		 ********************************************************/
		/// <summary>
		/// Shows the big profile picture popup.
		/// </summary>
		public void ShowBigProfilePic()
		{
		}

		/// <summary>
		/// Reference to the BigProfile Pics PopUp to prepare it to be shown
		/// </summary>
		/// <param name="popup">The GameObject for the  popupBigProfile Prefab.</param>
		public void BigProfilePicPopupLoaded(GameObject popup)
		{
		}

		/// <summary>
		/// Called when the close button is pressed or the back button is pressed when
		/// the  popup is open
		/// </summary>
		public void OnClose()
		{
		}

		/// <summary>
		/// Called when the back button is pressed, this closes the popup
		/// </summary>
		public void OnDismiss()
		{
		}

		/// <summary>
		/// Raises the destroy event.
		/// Removes listeners from putting data in pokerUserData and removes listeners from loading the profile and profile pic
		/// This prevents profilepopup over from opening
		/// </summary>
		public override void OnDestroy()
		{
		}

		/*********************************************************
		 *                   InitFromUserProfile
		 ********************************************************/
		/// <summary>
		/// Initialises the popup to use the User Profile class
		/// </summary>
		/// <param name="profile">User Profile Class.</param>
		public void InitFromUserProfile(UserProfile profile)
		{
		}


		/// <summary>
		/// Places information about the chip gifts, if the user is a buddy or the user has left
		/// a gift for you or if you have left a gift for the opponent. It will notify these
		/// users if the chip has left for them or if they are not a buddy,  that they are able to
		/// make the user a buddy
		/// </summary>
		/// <param name="status">Status.</param>
		public void OnBuddyOptions(BuddyRequestStatus status)
		{
		}

		/// <summary>
		/// Sets the name of the player.
		/// </summary>
		/// <param name="name">Name.</param>
		public void SetPlayerName(string name)
		{
		}

		/// <summary>
		/// Sets the total chips of the player
		/// </summary>
		/// <param name="totalChips">Total chips.</param>
		public void SetTotalChips(string totalChips)
		{
		}

		/// <summary>
		/// Sets the level at which the XP exists.
		/// </summary>
		/// <param name="xpLevel">Xp level.</param>
		public void SetXpLevel(uint xpLevel)
		{
		}

		/// <summary>
		/// Sets the xp title on level up, so that it can be blanked on
		/// level up.
		/// </summary>
		/// <param name="xpTitle">Xp title.</param>
		public void SetXpTitle(string xpTitle)
		{
		}

		/// <summary>
		/// Sets the xp level of the opponent.
		/// </summary>
		/// <param name="xpLevel">Xp level.</param>
		public void SetXpLevelOpponent(uint xpLevel)
		{
		}

		/// <summary>
		/// Sets the xp title of the opponent
		/// It is nulled on a level up so that the user cannot see special titles
		/// </summary>
		/// <param name="xpTitle">Xp title.</param>
		public void SetXpTitleOpponent(string xpTitle)
		{
		}

		/// <summary>
		/// Sets the xp to the next level.
		/// This is dependent on the players current xp level, which points to the
		/// the variation they must make to get to the next.
		/// </summary>
		/// <param name="xp">XP of the player.</param>
		public void SetXpToNextLevel(long xp, long xpLevelEnd)
		{
		}

		/// <summary>
		/// Sets the level the player should be at for the next title
		/// that is points at a level where a special title reveals itself.
		/// </summary>
		/// <param name="level">Level.</param>
		public void SetLevelForNextTitle(uint level)
		{
		}

		public void SetChipRewardForNextLevel(uint level, long chipReward)
		{
		}

		/// <summary>
		/// Sets the hands played on the user popup
		/// </summary>
		/// <param name="handsPlayed">Hands played.</param>
		public void SetHandsPlayed(ulong handsPlayed)
		{
		}

		/// <summary>
		/// Sets the hands won of the user.
		/// </summary>
		/// <param name="handsWon">Hands won.</param>
		public void SetHandsWon(ulong handsWon)
		{
		}

		/// <summary>
		/// Sets the percentage of the hands won, which based on the hands played
		/// and hands won make the calculation.
		/// </summary>
		/// <param name="handsWonPercentage">Hands won percentage.</param>
		public void SetHandsWonPercentage(float handsWonPercentage)
		{
		}

		/// <summary>
		/// Sets the name of the best hand.
		/// </summary>
		/// <param name="handName">Hand name.</param>
		public void SetBestHandName(string handName)
		{
		}

		/// <summary>
		/// Sets the best hands cards that will be displayed for the
		/// user.
		/// </summary>
		/// <param name="cards">cards of hte users best hand.</param>
		public void SetBestHandCards(List<Casino.Platform.Card> cards)
		{
		}

		/// <summary>
		/// Displaies the best hand cards, which determines the ones that are required
		/// in this context and places them in their specific positions.
		/// </summary>
		private void DisplayBestHandCards()
		{
		}

		/// <summary>
		/// Sets the biggest pot won by the user.
		/// </summary>
		/// <param name="biggestPotWon">Biggest pot won.</param>
		public void SetBiggestPotWon(ulong biggestPotWon)
		{
		}

		/// <summary>
		/// Called when the add buddy button press.
		/// </summary>
		public void OnAddBuddyPress()
		{
		}

		/*********************************************************
		 *                    OnChipGiftsPress
		 ********************************************************/
		/// <summary>
		/// Raises the chip gifts press event.
		/// </summary>
		public void OnChipGiftsPress()
		{
		}

		/*********************************************************
		 *                    OnReportButtonPress
		 ********************************************************/
		/// <summary>
		/// Called when the user presses the report menu button
		/// that is located in the popupProfile
		/// </summary>
		public void OnReportButtonPress()
		{
		}

		/*********************************************************
		 *                    OnMuteChatToggled
		 ********************************************************/
		/// <summary>
		/// this is triggered when someone toggles the mute
		/// box
		/// </summary>
		public void OnMuteChatToggled()
		{
		}

		/*********************************************************
		 *                    OnReportAbuse
		 ********************************************************/
		/// <summary>
		/// Raises the report abuse event.
		/// </summary>
		public void OnReportAbuse()
		{
		}

		/// <summary>
		/// Exits gracefully if the request or server encounters an error, since displaying
		/// nothing to the user is better than displaying an error
		/// </summary>
		/// <param name="response">Response.</param>
		private void HandleFailedGetAbuseCategoryRequest(AjaxResponse response)
		{
		}

		/// <summary>
		/// If the response is successful, extracts the abuse categories from the response instianties the popup passing along the data
		/// </summary>
		/// <param name="response">GetAbuseCategories Reponse</param>
		private void HandleSuccessfulGetAbuseCategoryRequest(AjaxResponse response)
		{
		}

		/*********************************************************
		 *                    OnSendChipGiftPress
		 ********************************************************/
		/// <summary>
		/// Raises the send chip gift press event.
		/// </summary>
		public void OnSendChipGiftPress()
		{
		}

		public void OnProfilePicChanged(UserData userData, string propertyName, string oldValue, string newValue)
		{
		}

		/*********************************************************
		 *                   SaveSettings
		 ********************************************************/
		/// <summary>
		/// Saves the settings.
		/// </summary>
		/// <param name="avatarId">Avatar identifier.</param>
		/// <param name="userName">User name.</param>
		public void SaveSettings(int? avatarId, string userName)
		{
		}

		/// <summary>
		/// Saves the avatar identifier.
		/// </summary>
		/// <param name="avatarId">Avatar identifier.</param>
		public void SaveAvatarId(int avatarId)
		{
		}

		/// <summary>
		/// Saves the name.
		/// </summary>
		/// <param name="userName">User name.</param>
		public void SaveName(string userName)
		{
		}

		/**************
		* HandleGuestSettingRequestFailure
		*	Make the button clickable again.
		* @param EPResponse: response
		* @return void
		***************/
		private void HandleGuestSettingRequestFailure(EPResponse response)
		{
		}

		/*********************************************************
		 *               HandleGuestSettingRequestSuccess
		 ********************************************************/
		/// <summary>
		/// Handles the guest setting request success.
		/// </summary>
		/// <param name="response">Response.</param>
		private void HandleGuestSettingRequestSuccess(EPResponse response)
		{
		}

		/// <summary>
		/// Makes the send friend request button clickable
		/// and visible
		/// </summary>
		private void EnableSendFriendRequest()
		{
		}

		/// <summary>
		/// Makes the friend request button visible and not clickable.
		/// </summary>
		private void EnableFriendRequestPending()
		{
		}

		/// <summary>
		/// makes the chip gift button visible and clickable
		/// </summary>
		private void EnableChipGift()
		{
		}

		/// <summary>
		/// makes the chip gift button visible and unclickable
		/// </summary>
		private void EnableChipGiftSelf()
		{
		}

		/// <summary>
		/// Hides the friend request option unless the opponent
		/// has made the request to become the users buddy
		/// </summary>
		private void DisableFriendRequestOption()
		{
		}

		private void OnDownloadUserAssetsCompleted(string assetPath, UnityEngine.Object asset)
		{
		}
	}
}
