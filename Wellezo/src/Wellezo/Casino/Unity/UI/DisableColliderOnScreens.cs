using System.Collections.Generic;
using System.Linq;

namespace Wellezo.Casino.Unity.UI
{

	/// <summary>
	/// Disables the specified UI collider while the listed screens are active
	/// </summary>
	public class DisableColliderOnScreens : Behavior
	{
		/// <summary>
		/// The collider to disable.
		/// </summary>
		public UnityEngine.Collider colliderToDisable;
		/// <summary>
		/// The list of screens which are listening to whether or not they're active
		/// </summary>
		public List<string> screenNames;	


		/// <summary>
		/// Start this instance.
		/// </summary>
		public void Start()
		{
			ScreenManager.Instance.ActiveScreenChanged -= HandleActiveScreenChanged;
			ScreenManager.Instance.ActiveScreenChanged += HandleActiveScreenChanged;
		}

		private void HandleActiveScreenChanged(string[] names, List<string> stack)
		{
				if(colliderToDisable != null)
				{	
					bool disable = false;
					for(int i = 0; i < screenNames.Count; i++)
					{
						if(names.Contains(screenNames[i]))
						{
							disable = true;
							break;
						}	
					}

					colliderToDisable.enabled = !disable;
				}
		}

		private void OnDestroy()
		{
			ScreenManager.Instance.ActiveScreenChanged -= HandleActiveScreenChanged;
		}
	}
}
