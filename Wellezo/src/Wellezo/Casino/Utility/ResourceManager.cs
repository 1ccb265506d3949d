using UnityEngine;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Loads the game's art shipped as resources.
	/// </summary>
	public static class ResourceManager
	{
		/// <summary>
		/// The sprite at the resource path (its name and atlas name it within the atlas the path holds).
		/// </summary>
		public static Sprite LoadSprite(string path, string spriteName, string atlasName)
		{
			return Resources.Load<Sprite>(path);
		}
	}
}
