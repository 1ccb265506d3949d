using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.Unity.Avatar
{
	///<summary>
	/// Resides on an avatar punchcard object and shows the avatar picture
	///</summary>
	public class AvatarPicture : Behavior {
		#region PRIVATE
		private const string PlaceHolderPictureName = "user_pic_140";

		#endregion
		#region inspector fields
		public UITexture avatarTexture;
		public Material material;
		#endregion
		
		private LoadingSpinner loadingSpinner;
		
		///<summary>
		///Load the avatar picture
		///</summary>
		public void LoadAvatarPicture(string avatarUrl) {
			if (this.loadingSpinner == null) {
				this.loadingSpinner = new LoadingSpinner(this.avatarTexture);
			}
			this.loadingSpinner.Start();
			AssetManager.Instance.Load<Texture2D>(this, avatarUrl, this.AvatarDownloaded);
		}
		
		public void OnDestroy() {
			if (AssetManager.Instance != null) {
				AssetManager.Instance.RemoveRequestHandlersForObject(this);
			}
			if (this.loadingSpinner != null) {
				this.loadingSpinner.Dispose();
				this.loadingSpinner = null;
			}
        }
		
		/// <summary>
		/// Shows the downloaded picture; one that did not download shows the placeholder.
		/// </summary>
		public void AvatarDownloaded(string assetPath, object asset) {
			if (this.loadingSpinner != null) {
				this.loadingSpinner.Stop();
			}
			Texture picture = asset as Texture;
			this.avatarTexture.mainTexture = picture != null ? picture : Resources.Load(PlaceHolderPictureName) as Texture;
        }
	}
}
