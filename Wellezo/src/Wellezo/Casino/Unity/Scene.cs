namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The scene the game's views live in: the layer they are drawn on.
	/// </summary>
	public class Scene : Behavior
	{
		public static int LayerMask
		{
			get { return UnityEngine.LayerMask.NameToLayer("UI"); }
		}

		/// <summary>
		/// The scene the app set (Service), and its object, which holds the views put in the scene.
		/// </summary>
		public static Scene Instance
		{
			get { return Service.Get<Scene>(); }
		}

		/// <summary>
		/// The scene sets itself as the app's scene when it wakes.
		/// </summary>
		private void Awake()
		{
			Service.Set(this);
		}

		public UnityEngine.GameObject Container
		{
			get { return gameObject; }
		}

		/// <summary>
		/// The name of the scene (level) loaded.
		/// </summary>
		public string SceneName
		{
			get { return UnityEngine.Application.loadedLevelName; }
		}
	}
}
