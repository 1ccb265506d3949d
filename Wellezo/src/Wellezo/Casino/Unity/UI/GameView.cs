using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class GameView : View
	{
		/// <summary>
		/// Depth set to 200 to be below the HUDView and above ScreenMask.
		/// </summary>
		private const int Depth = 200; 

		public GameView()
		{
		}

		/// <summary>
		/// Awakes the game view.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
			
	#if UNITY_ANDROID
			gameObject.AddComponent<AndroidOverlayEventRelay>();
	#endif		
		}
	}
}
