/*
 * Game avatar type that adds a name, raw purchase data, a display order, a highlight flag and a
 * starts/ends pair to the AvatarBase fields. All of these can be read publicly and set only inside
 * the class. SetFromAvatarDictionary takes its data as a CheckableDictionary. The private
 * constants hold key names, plus values named as defaults: "0" for the id and 0 for the display
 * order.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Avatar
{
	public class WellezoAvatar : AvatarBase
	{
		private const string AvatarIdKey = "avatarid";

		private const string NameKey = "name";

		private const string DisplayOrderKey = "displayorder";

		private const string HighlightKey = "highlight";

		private const string HugeImageKey = "img_huge";

		private const string BigImageKey = "img_big";

		private const string SmallImageKey = "img_small";

		private const string SelectedKey = "selected";

		private const string DefaultAvatarId = "0";

		private const int DefaultDisplayOrder = 0;

		private const string StringToReplaceImageUrl = "mobile";

		private string nameValue;

		/// <summary>
		/// Kept as the untyped CheckableDictionary instead of typed fields.
		/// </summary>
		private CheckableDictionary purchaseValue;

		private int displayorderValue;

		private bool highlightValue;

		/// <summary>
		/// starts and ends are held as long values.
		/// </summary>
		private long startsValue;

		private long endsValue;

		public string name
		{
			get
			{
				return nameValue;
			}
			private set
			{
				nameValue = value;
			}
		}

		public CheckableDictionary purchase
		{
			get
			{
				return purchaseValue;
			}
			private set
			{
				purchaseValue = value;
			}
		}

		public int displayorder
		{
			get
			{
				return displayorderValue;
			}
			private set
			{
				displayorderValue = value;
			}
		}

		public bool highlight
		{
			get
			{
				return highlightValue;
			}
			private set
			{
				highlightValue = value;
			}
		}

		public long starts
		{
			get
			{
				return startsValue;
			}
			private set
			{
				startsValue = value;
			}
		}

		public long ends
		{
			get
			{
				return endsValue;
			}
			private set
			{
				endsValue = value;
			}
		}

		public WellezoAvatar()
		{
		}

		public void SetFromAvatarDictionary(CheckableDictionary dictionary)
		{
			this.avatarId = int.Parse(dictionary.GetValueOrDefault(AvatarIdKey, DefaultAvatarId));
			this.name = dictionary.GetValueOrDefault<string>(NameKey);
			this.displayorder = dictionary.GetValueOrDefault(DisplayOrderKey, DefaultDisplayOrder);
			this.highlight = dictionary.GetValueOrDefault<bool>(HighlightKey);
			this.imageBig = dictionary.GetValueOrDefault<string>(HugeImageKey);
			this.imageMedium = dictionary.GetValueOrDefault<string>(BigImageKey);
			this.imageSmall = dictionary.GetValueOrDefault<string>(SmallImageKey);
			this.selected = dictionary.GetValueOrDefault<bool>(SelectedKey);
		}
	}
}
