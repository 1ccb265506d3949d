using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
    /// <summary>
    /// Provides a way to change the size of a <see cref="UIWidget"/> based on the scale property of a <see cref="FloatLerpWrapper"/>.
    /// </summary>
    public class WidgetExpander : Behavior 
	{
        #region inspector fields
        [SerializeField] private FloatLerpWrapper valueProvider;
        [SerializeField] private UIWidget target;
        [SerializeField] [Tooltip("If not set, do not touch the width of the target widget.")]
        private bool resizeWidth;
        [SerializeField] [Tooltip("If not set, do not touch the height of the target widget.")]
        private bool resizeHeight;
        #endregion

        private void Awake() 
        {
        }

        private void OnDestroy() 
        {
        }

        private void OnSizeUpdated(FloatLerpWrapper.ValueUpdatedEventArgs args) 
        {
        }

        private void UpdateSize(float scale) 
        {
        }
	}
}
