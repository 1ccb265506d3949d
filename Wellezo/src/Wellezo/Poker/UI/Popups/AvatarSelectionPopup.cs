using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Utility;
using Wellezo.Core;
using Wellezo.Core.Util;
using Wellezo.Poker.Features.Avatar;
using Wellezo.Poker.UI.Avatar;
using Wellezo.Poker.Unity.Avatar;

namespace Wellezo.Poker.UI.Popups
{
	public class AvatarSelectionPopup : Popup
	{
		public UIButton closeButton;

		public UIGrid contentGrid;

		public int pictureSquareWidth = 152;

		public string mouseDownSound = "SFX/fx_shareApp";

		public Material avatarMaterial;

		/// <summary>
		/// The family the avatar choices are tracked under; empty for the avatar feature's own.
		/// </summary>
		public string trackingFamily;

		private AvatarsListFeature feature;

		private PopupDismissedEventArgs dismissedArgs;

		public void Awake()
		{
		}

		public override void Start()
		{
			base.Start();
			CasinoApp.Instance.features.Request(AvatarsListFeature.Name, this.OnFeatureInitialized);
		}

		public void OnClose()
		{
			this.PopupDismissed(this, new PopupDismissedEventArgs(PopupReturnValue.Canceled));
		}

		public override void OnDestroy()
		{
			CasinoApp.Instance.features.RemoveInitializationHandlerForFeature(AvatarsListFeature.Name, this.OnFeatureInitialized);
			base.OnDestroy();
		}

		/// <summary>
		/// Closes the popup with the given outcome.
		/// </summary>
		public void PopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
			this.dismissedArgs = e;
			this.Dismiss();
		}

		protected override PopupDismissedEventArgs OnDismissed()
		{
			return this.dismissedArgs;
		}

		/// <summary>
		/// The close button and the avatars take no taps while a choice is being saved.
		/// </summary>
		public void DisableButtons()
		{
			this.SetButtonsEnabled(false);
		}

		public void EnableButtons()
		{
			this.SetButtonsEnabled(true);
		}

		private void SetButtonsEnabled(bool enabled)
		{
			if (this.closeButton != null)
			{
				this.closeButton.isEnabled = enabled;
			}
			foreach (UIButton button in this.contentGrid.GetComponentsInChildren<UIButton>(true))
			{
				button.isEnabled = enabled;
			}
		}

		/// <summary>
		/// The callback for the avatar list feature getting initialized.
		/// </summary>
		/// <param name="feature">The feature.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnFeatureInitialized(Feature feature, string name, bool successful)
		{
			this.feature = feature as AvatarsListFeature;
			if (!successful || this.feature == null || this.feature.AvatarList == null)
			{
				return;
			}
			for (int i = 0; i < this.feature.AvatarList.Count; i++)
			{
				WellezoAvatar avatar = new WellezoAvatar();
				avatar.SetFromAvatarDictionary((CheckableDictionary)this.feature.AvatarList[i]);
				this.CreateAvatarObject(avatar, avatar.imageBig);
			}
			this.contentGrid.Reposition();
		}

		/// <summary>
		/// An avatar of the grid: its picture, a square of pictureSquareWidth, and a button that chooses it.
		/// </summary>
		private void CreateAvatarObject(AvatarBase avatar, string imgUrl)
		{
			GameObject avatarObject = NGUITools.AddChild(this.contentGrid.gameObject);
			avatarObject.name = "Avatar" + avatar.avatarId;
			UITexture texture = avatarObject.AddComponent<UITexture>();
			texture.width = this.pictureSquareWidth;
			texture.height = this.pictureSquareWidth;
			AvatarPicture picture = avatarObject.AddComponent<AvatarPicture>();
			picture.avatarTexture = texture;
			picture.LoadAvatarPicture(imgUrl);
			AvatarSelector selector = avatarObject.AddComponent<AvatarSelector>();
			selector.avatar = avatar;
			selector.avatarPopup = this;
			UIButton button = avatarObject.AddComponent<UIButton>();
			UIEventListener.Get(avatarObject).onClick = delegate(GameObject tapped)
			{
				if (button.isEnabled)
				{
					selector.OnSelected();
				}
			};
		}
	}
}
