/*
 * A View subclass that overrides Awake and keeps a private depth constant.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// This class is designed to provide an overlayed depth surface for
    /// dynamic symbols and pay lines. These depths should remain at the top
    /// most of their scroll view, such that symbols stopping do not interfear
    /// with the overlay symbols.
    /// </summary>
    public class OverlayAnimationView : View
    {
        /// <summary>
        /// The depth value is fixed at 0 and is private to this class.
        /// </summary>
        private const int Depth = 0;

        public override void Awake() { }
    }
}
