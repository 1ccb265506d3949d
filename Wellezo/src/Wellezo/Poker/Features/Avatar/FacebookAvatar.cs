/*
 * Facebook avatar type based on AvatarBase. It takes its data as a CheckableDictionary and holds
 * key names for id, image and selected.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Avatar
{
	public class FacebookAvatar : AvatarBase
	{
		private const string AvatarIdKey = "avatarid";

		private const string ImageKey = "img";

		private const string SelectedKey = "selected";

		private const string DefaultAvatarId = "0";

		public FacebookAvatar()
		{
		}

		public void SetFromFbAvatarDictionary(CheckableDictionary dictionary)
		{
			this.avatarId = int.Parse(dictionary.GetValueOrDefault(AvatarIdKey, DefaultAvatarId));
			this.imageBig = this.imageMedium = this.imageSmall = dictionary.GetValueOrDefault<string>(ImageKey);
			this.selected = dictionary.GetValueOrDefault<bool>(SelectedKey);
		}
	}
}
