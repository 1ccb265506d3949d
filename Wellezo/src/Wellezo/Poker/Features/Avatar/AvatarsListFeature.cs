/*
 * Ajax feature that exposes the avatar list as a CheckableList, along with the Facebook avatar and
 * the selected WellezoAvatar. All three can be read anywhere but set only inside the class.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Avatar
{
	/// <summary>
	/// The registration string equals Name, so change both together.
	/// </summary>
	[CasinoFeature("AvatarsListFeature")]
	public class AvatarsListFeature : AjaxFeature
	{
		public const string Name = "AvatarsListFeature";

		/// <summary>
		/// The tracking names of the avatar popup: its default family, and the genus of a choice (the avatar
		/// index prefix with the index; success or failure of saving it).
		/// </summary>
		public static class Tracking
		{
			public const string SelectionPopupFamily = "avatar_selection";
			public const string AvatarIndex = "avatar_";
			public const string Success = "success";
			public const string Failed = "failed";
		}

		private const string AllAvatarsKey = "allavatars";

		private const string FbAvatarsKey = "fbavatar";

		private const string MyAvatarsKey = "myavatars";

		private CheckableList avatarList;

		private FacebookAvatar facebookAvatarImpl;

		private WellezoAvatar selectedAvatarImpl;

		public CheckableList AvatarList
		{
			get
			{
				return avatarList;
			}
			private set
			{
				avatarList = value;
			}
		}

		public FacebookAvatar fbAvatar
		{
			get
			{
				return facebookAvatarImpl;
			}
			private set
			{
				facebookAvatarImpl = value;
			}
		}

		public WellezoAvatar selectedAvatar
		{
			get
			{
				return selectedAvatarImpl;
			}
			private set
			{
				selectedAvatarImpl = value;
			}
		}

		protected override AjaxRequest GetRequest()
		{
			return new GetAvatarListRequest();
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return response.responseData.ContainsKey(AllAvatarsKey);
		}

		protected override void HandleFailure(AjaxResponse response)
		{
			this.FinishInitialization(false);
		}

		/// <summary>
		/// Keeps the list of all avatars, the Facebook avatar and the one of the user's avatars that is selected.
		/// </summary>
		protected override void HandleSuccess(AjaxResponse response)
		{
			this.AvatarList = response.responseData.GetValueOrDefault<CheckableList>(AllAvatarsKey);
			CheckableDictionary fbAvatarData = response.responseData.GetValueOrDefault<CheckableDictionary>(FbAvatarsKey);
			this.fbAvatar = null;
			if (fbAvatarData != null)
			{
				this.fbAvatar = new FacebookAvatar();
				this.fbAvatar.SetFromFbAvatarDictionary(fbAvatarData);
			}
			this.selectedAvatar = null;
			CheckableList myAvatars = response.responseData.GetValueOrDefault<CheckableList>(MyAvatarsKey);
			for (int i = 0; myAvatars != null && i < myAvatars.Count; i++)
			{
				WellezoAvatar avatar = new WellezoAvatar();
				avatar.SetFromAvatarDictionary((CheckableDictionary)myAvatars[i]);
				if (avatar.selected)
				{
					this.selectedAvatar = avatar;
				}
			}
			this.FinishInitialization(true);
		}
	}
}
