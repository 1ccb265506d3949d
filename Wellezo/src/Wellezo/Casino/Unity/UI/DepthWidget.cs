using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
    /// <summary>
    /// Adds depth to widgets contained in the game object the depth widget.
    /// </summary>
	public class DepthWidget : UIWidget
    {
        /// <summary>
        /// The depth to add.
        /// </summary>
        public int depthOffset = 1;

        /// <summary>
        /// Awake this instance.
        /// </summary>
        protected override void Awake ()
        {
            base.Awake();
        }

        /// <summary>
        /// Raises the enable event.
        /// </summary>
        protected void OnEnable()
        {
        }
    }
}
