using UnityEngine;
using Wellezo.Casino.Unity;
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
		}
		
		public void OnDestroy() {
        }
		
		public void AvatarDownloaded(string assetPath, object asset) {
        }
	}
}
