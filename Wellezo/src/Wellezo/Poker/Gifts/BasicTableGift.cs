/*
 * Shows one gift on a table seat through a UITexture. UpdateGift records the gift's id and image
 * URL, with an optional handler for the image load, and then loads the image; GiftId reports the
 * gift recorded last, which is -1 until UpdateGift runs.
 */
using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Poker.Gifts
{
    public class BasicTableGift : Behavior
    {
        public delegate void GiftImageLoadHandler();

        private GiftImageLoadHandler imageLoadedHandler;
        private int giftId = -1;
        private string giftImageUrl = string.Empty;
        private Texture2D defaultTexture;

        public UITexture image;

        public void Start()
        {
        }

        public void ResetGiftToDefaultGift()
        {
        }

        /// <summary>
        /// The gift shown now; -1 for none.
        /// </summary>
        public int GiftId
        {
            get { return giftId; }
        }

        public void UpdateGift(int id, string url)
        {
            UpdateGift(id, url, null);
        }

        /// <summary>
        /// The two-argument overload passes a null handler here. The id, URL and handler are stored
        /// before loading, so the loader works with the new gift.
        /// </summary>
        public void UpdateGift(int id, string url, GiftImageLoadHandler callback)
        {
            giftId = id;
            giftImageUrl = url;
            imageLoadedHandler = callback;
            LoadAndUpdateGiftImage();
        }

        public void OnDestroy()
        {
        }

        private void LoadAndUpdateGiftImage()
        {
        }

        private void OnGiftImageLoaded(string assetPath, Object asset)
        {
        }
    }
}
