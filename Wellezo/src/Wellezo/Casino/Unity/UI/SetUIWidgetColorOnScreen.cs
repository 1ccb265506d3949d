/*
 * Turns a widget black on the listed screens and restores its first recorded color on any other
 * screen. The screen name comes from the Scene service, or from the loaded level's name when that
 * service isn't set.
 */
using UnityEngine;
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI
{
	public class SetUIWidgetColorOnScreen : Behavior
	{
		// Variables
		public UIWidget widget;
		public List<string> screenNames;
		private Color originalColor;
		private bool originalColorSaved;
		
		#region Methods of Behavior
		public void Start()
		{
			string screenName;
			
			if (Service.IsSet<Scene>())
			{
				screenName = Service.Get<Scene>().SceneName;
			}
			else
			{
				screenName = Application.loadedLevelName;
			}
			
			// Saved only once, so running Start again after the widget has turned black doesn't
			// record black as the original color.
			if (!originalColorSaved)
			{
				originalColor = widget.color;
				originalColorSaved = true;
			}
			
			if (screenNames.Contains(screenName))
			{
				widget.color = Color.black;
			}
			else
			{
				widget.color = originalColor;
			}
		}
		#endregion
	}
}
