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
		}

		public void OnDestroy()
		{
		}

		/// <summary>
		/// Gets the id of the current user then changes the photo based on the userid
		/// </summary>
		private void LoadProfilePic()
		{
		}

		/// <summary>
		/// Loads the current users facebookpicture into the profile pic object
		/// </summary>
		private void AssetLoadCallback(string path, UnityEngine.Object asset)
		{
		}
        
		public void OnPress(bool isDown)
		{
		}

		public void OnProfilePicChanged(UserData userData, string propertyName, string oldValue, string newValue)
		{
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
