///----------------------------------------------------
/// File:     BackMenu.cs
/// Date:     Sept 24, 2013
/// 
/// Provides the base back menu popup logic that can be inherited and extended 
///	in order to support the numerous unique animations in the projects (Poker specifically)
///----------------------------------------------------

using UnityEngine;
using System.Collections.Generic;

using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{	
	public class BackMenu : Popup
	{
		public const string BackMenuItemsAnimationState = "StartIdle";

		public UIGrid itemsGrid = null;
		protected List<GameObject> childrenItems = null;

		#region Overrides
		public override void Start()
		{
		}

		
		protected void AddMenuItems(string[] menuItems)
		{
		}
		
		/// <summary>
		/// Starts the animations complete callback.
		/// </summary>
		private void StartItemsAnimations()
		{
		}
		#endregion

		#region Clean-up
		public override void OnDestroy()
		{
		}
		#endregion
	}
}
