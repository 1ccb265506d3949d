using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The window that blocks the screen while something loads; made on first use.
	/// </summary>
	public class ModalWindow : Behavior
	{
		private static ModalWindow internalInstance;

		public static ModalWindow instance
		{
			get
			{
				if (internalInstance == null)
				{
					internalInstance = new GameObject("ModalWindow").AddComponent<ModalWindow>();
				}
				return internalInstance;
			}
		}

		public void HideImmediate()
		{
			gameObject.SetActive(false);
		}
	}
}
