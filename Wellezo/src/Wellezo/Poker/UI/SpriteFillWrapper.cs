using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// Provides a way to set and update the fill amount of a UISprite from the inspector.
    /// This is necessary because there is currently no way to bind a float value to the fillAmount
    /// property of a UISprite.
    /// </summary>
    [RequireComponent(typeof(UISprite))]
	public class SpriteFillWrapper : Behavior 
	{
        private UISprite sprite = null;

        public float fill = 1.0f;

        private void Awake() 
        {
        }

        private void Update() 
        {
        }
	}
}
