namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// The scene the player sees: each screen here is its own scene, named as the screen manager names it.
	/// </summary>
	public static class SceneManager
	{
		public static string CurrentActualSceneName
		{
			get { return ScreenManager.Instance.toScreen; }
		}
	}
}
