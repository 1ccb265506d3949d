using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// Provides a way to set and update the color of a UIWidget from the inspector.
    /// This is necessary because there is currently no way to bind a color value to the color
    /// property of a UIWidget.
    /// </summary>
    [RequireComponent(typeof(UIWidget))]
	public class WidgetColorWrapper : Behavior 
	{
        private UIWidget widget = null;

        private void Awake() 
        {
        }

        private void Update() 
        {
        }
	}
}
