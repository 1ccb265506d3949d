/*
 * Shows the signed-in user's square profile picture in a lobby texture. Start reads the app user's
 * data as PokerUserData, loads the picture from its picSquare URL and listens for string property
 * changes, so that a new picture URL triggers a reload. OnDestroy detaches that listener. Loads go
 * through the asset manager, and the callback applies a texture only if its path still matches the
 * latest URL.
 */
using System;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Poker.Features;
using Wellezo.Poker.Auth;

namespace Wellezo.Poker.UI.Screens
{
	public class LobbyProfilePic : Behavior
	{
		public UITexture profilePic;

		private string profilePicUrl;
		private PokerUserData pokerUserData;

		public void Start()
		{
			this.pokerUserData = Wellezo.Casino.CasinoApp.Instance.user.userData as PokerUserData;
			// If the user data is missing or is not PokerUserData, the picture is never loaded or
			// updated.
			if (this.pokerUserData != null)
			{
				this.pokerUserData.StringInfoChanged += this.OnProfilePicChanged;
				this.LoadProfilePic();
			}
		}

		public void OnDestroy()
		{
			if (this.pokerUserData != null)
			{
				this.pokerUserData.StringInfoChanged -= this.OnProfilePicChanged;
			}
		}

		/// <summary>
		/// Gets the id of the current user then changes the photo based on the userid
		/// </summary>
		private void LoadProfilePic()
		{
			this.profilePicUrl = this.pokerUserData.picSquare;
			// A null or empty URL skips the load and leaves the current texture in place.
			if (!string.IsNullOrEmpty(this.profilePicUrl))
			{
				Wellezo.Casino.Unity.Assets.AssetManager.Instance.Load<Texture2D>(this, this.profilePicUrl, this.AssetLoadCallback);
			}
		}

		/// <summary>
		/// Loads the current users facebookpicture into the profile pic object
		/// </summary>
		private void AssetLoadCallback(string path, UnityEngine.Object asset)
		{
			// An earlier load that finishes after the URL has changed has a stale path and is
			// dropped.
			if (path == this.profilePicUrl && asset is Texture)
			{
				this.profilePic.mainTexture = (Texture)asset;
			}
		}
        
		public void OnPress(bool isDown)
		{
		}

		public void OnProfilePicChanged(UserData userData, string propertyName, string oldValue, string newValue)
		{
			if (propertyName == UserData.picSquareKey)
			{
				this.LoadProfilePic();
			}
		}

		public void ShowProfilePopup()
		{
		}
        
		private void RetrievedProfileFeature(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		private void RetrievedAvatarFeature(Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}
	}
}
