/*
 * Shows a player's profile picture in an NGUI UITexture. The URL comes from a dictionary under
 * "profile_pic" or under an override key, and a default picture is the fallback. A feature
 * callback reports whether the avatar feature was retrieved. Depending on willDisplayUserPicture,
 * the picture can follow UserData profile picture changes through a register and unregister pair.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker;

namespace Wellezo.Poker.UI
{
	public class DynamicPlayerProfilePicture : Wellezo.Casino.Unity.Behavior
	{
		/// <summary>
		/// Whether the picture may ever need to update after the user changes their profile
		/// picture.
		/// </summary>
		public enum WillDisplayUserProfilePicture
		{
			Always,
			Sometimes,
			Never
		}

		private const string DefaultProfilePictureUrlKey = "profile_pic";

		public UITexture profilePic;

		private string profilePicUrl;

		/// <summary>
		/// Records that the default picture has already been attempted.
		/// </summary>
		private bool alreadyTriedLoadingDefault;

		[Tooltip("Whether or not this picture will ever need to update if the user changes their profile picture")]
		public DynamicPlayerProfilePicture.WillDisplayUserProfilePicture willDisplayUserPicture;

		[Tooltip("(Optional) Use this key for the dictionary lookup instead of 'profile_pic'")]
		public string overrideProfilePictureUrlKey;

		/// <summary>
		/// Key used for the lookup: overrideProfilePictureUrlKey when it is given, otherwise
		/// "profile_pic".
		/// </summary>
		private string selectedProfilePictureUrlKey;

		public void Awake()
		{
		}

		public void OnDestroy()
		{
		}

		private void LoadProfilePic()
		{
		}

		private void LoadDefaultProfilePic()
		{
		}

		private void AssetLoadCallback(string path, UnityEngine.Object asset)
		{
		}

		private void RetrievedAvatarFeature(Feature feature, string name, bool successful)
		{
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
		}

		private void RegisterForUserProfilePictureChanged()
		{
		}

		private void UnregisterForUserProfilePictureChanged()
		{
		}

		/// <summary>
		/// Receives the changed property name with its old and new values.
		/// </summary>
		private void HandleProfilePictureChanged(UserData userData, string propertyName, string oldValue, string newValue)
		{
		}
	}
}
