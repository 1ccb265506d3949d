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

		protected override void HandleFailure(AjaxResponse response)
		{
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
		}
	}
}
