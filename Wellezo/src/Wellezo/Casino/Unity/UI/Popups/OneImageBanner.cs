using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class OneImageBanner : BannerPopup
	{
		#region Member Variables

		/// <summary>
		/// UI Texture placeholder for image banners
		/// </summary>
		public UITexture image = null;

		/// <summary>
		/// The friend banners' parts: the name on top, the line beside it, the profile picture and the banner's tap.
		/// </summary>
		public UILabel topnameLabel;
		public UILabel rightnameLabel;
		public UISprite profileImageSprite;
		public UITexture profileImage;
		public BannerButton backgroundButton;

		#endregion

		#region Public Methods

		/// This is a base fix to prevent the banner appearing without a texture loaded and then
		/// dissappearing right after.
		public override void DismissOnTimer()
		{
			if (this.image.mainTexture != null)
			{
				// The image finished loading, dismiss now if needed.
				base.DismissOnTimer();
			}
			else
			{
				// Keep trying to dismiss on timer until the texture is loaded and set.
				Invoke("DismissOnTimer", 0.1f);
			}
		}
		#endregion
	}
}
