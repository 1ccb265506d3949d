using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class HUDView : View
	{
		/// <summary>
		/// Depth set to 100 to be below the ModalWindow and above the GameView.
		/// </summary>
		private const int Depth = 100;

		public HUDView()
		{
		}

		/// <summary>
		/// Awakes the hud view.
		/// </summary>
		public override void Awake()
		{
			base.Awake();
		}
	}
}
