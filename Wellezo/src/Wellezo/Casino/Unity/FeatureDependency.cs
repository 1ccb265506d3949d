using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Attach this to a GameObject within a Menu whose MainScript is a FeatureDependentPrefabLoader.
	/// Only those FeatureDependentPrefabLoader components which list the name specified in FeatureName within
	/// their Required Features list we will wait loading/initializing for. This gives us the ability manage when
	/// we should wait to instantiate a prefab for a particular screen, and when to wait.
	/// </summary>
	public class FeatureDependency : Behavior
	{
		/// <summary>
		/// This based off the name of the prefab within the game asset library, which is then utilized to
		/// construct the prefab within the script responsible for its instantiation. 
		/// </summary>
		[HideInInspector]
		public string FeatureName;

		/// <summary>
		/// Should we break out of attemping to load our prefab if this feature fails initialization.
		/// </summary>
		public bool RequiredToLoad;
	}
}
