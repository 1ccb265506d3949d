/*
 * Swaps an NGUI UISprite between an up and a down sprite name set in the inspector, in response to
 * NGUI's OnPress message.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
    public class UpDownImageButton : Wellezo.Casino.Unity.Behavior
    {
        public UISprite sprite;
        public string upSpriteName;
        public string downSpriteName;

        /// <summary>
        /// initializes references to needed components
        /// </summary>
        private void Start()
        {
        }

        /// <summary>
        /// handles mouse press and sprite swapping
        /// </summary>
        /// <param name="pressed"></param>
        private void OnPress(bool pressed)
        {
        }
    }
}
