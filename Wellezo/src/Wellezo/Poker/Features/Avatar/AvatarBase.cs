/*
 * Defines the shared shape of a player picture: an id, whether it is selected, and big, medium and
 * small image strings, which only derived types can set.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.Avatar
{
	public abstract class AvatarBase
	{
		public int avatarId
		{
			get;
			protected set;
		}

		public bool selected
		{
			get;
			protected set;
		}

		public string imageBig
		{
			get;
			protected set;
		}

		public string imageMedium
		{
			get;
			protected set;
		}

		public string imageSmall
		{
			get;
			protected set;
		}

		protected AvatarBase()
		{
		}
	}
}
