using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Screens
{
	/// <summary>
	/// Popups that loads a Texture2D for a bigger profile pick. Presented from a tach PFP.
	/// </summary>
	public class BigProfilePicPopup : Popup
	{
		public UITexture profilePic;

		/// <summary>
		/// Loads the big profile picture from a texture.
		/// </summary>
		/// <param name="texture">Texture.</param>
		public void LoadProfilePic(Texture texture)
		{
		}
	}
}
