using UnityEngine;
using System.Collections.Generic;

namespace Wellezo.Casino.Unity.UI
{
	public class ToggleObjects : Behavior
	{
		public List<GameObject> activated;
		public List<GameObject> deactivated;
		
		#region Private member variables
		
		bool toggleState = false;
		#endregion
		public void Toggle()
		{
			foreach (var objToToggle in activated)
			{
				objToToggle.SetActive(toggleState);
			}
			
			foreach (var objToToggle in deactivated)
			{
				objToToggle.SetActive(!toggleState);
			}
			
			toggleState = !toggleState;
		}

		/// <summary>
		/// Shows the activated objects and hides the deactivated ones, or the other way round.
		/// </summary>
		public void ToggleProperties(bool state)
		{
			toggleState = state;
			Toggle();
		}
	}
}
