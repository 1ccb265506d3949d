using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Names the app's build: its version as the player's build gives it.
	/// </summary>
	public class BuildIdentifier
	{
		public string CurrentVersion
		{
			get { return Application.version; }
		}
	}
}
