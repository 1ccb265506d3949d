using UnityEngine;

namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// Opens a page outside the game, in the device's browser.
	/// </summary>
	public class ExternalLinking
	{
		public void OpenURLExternal(string url)
		{
			Application.OpenURL(url);
		}
	}
}
