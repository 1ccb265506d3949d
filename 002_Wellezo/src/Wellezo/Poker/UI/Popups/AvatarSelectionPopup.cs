using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core;
using Wellezo.Core.Util;
using Wellezo.Poker.Features.Avatar;
using Wellezo.Poker.UI.Avatar;

namespace Wellezo.Poker.UI.Popups
{
	public class AvatarSelectionPopup : Popup
	{
		public UIButton closeButton;

		public UIGrid contentGrid;

		public int pictureSquareWidth = 152;

		public string mouseDownSound = "SFX/fx_shareApp";

		public Material avatarMaterial;

		private AvatarsListFeature feature;

		public void Awake()
		{
		}

		public override void Start()
		{
		}

		public void OnClose()
		{
		}

		public override void OnDestroy()
		{
		}

		/// <summary>
		/// The callback for the avatar list feature getting initialized.
		/// </summary>
		/// <param name="feature">The feature.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
		}

		private void CreateAvatarObject(AvatarBase avatar, string imgUrl)
		{
		}
	}
}
