using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class EnableOnEnable : Behavior
	{
		/// <summary>
		/// The game object to enable or disable based on whether this
		/// OnEnable event occurs.
		/// </summary>
		public GameObject objectToEnable;

		/// <summary>
		/// The state.
		/// </summary>
		public bool state;

		private void OnEnable()
		{
			if (objectToEnable != null)
			{
				NGUITools.SetActive(objectToEnable, state);
			}
		}
	}
}
