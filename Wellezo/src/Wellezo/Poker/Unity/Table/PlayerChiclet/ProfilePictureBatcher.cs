using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class ProfilePictureBatcher : Behavior
    {
        public const int NoSlot = -1;

        public Camera batchCamera = null;
        public Transform profileQuad = null;
        // Custom render texture used to store Profile Pictures. Should be square and at least 
        // (Rows * PictureSize) x (Columns * PictureSize)
        public RenderTexture profileAtlas = null;
        // (Int) Size of each profile picture. Only square pictures supported
        public int profilePictureSize = 32;
        // Padding between each profile pictures. 0 = No padding.
        public float paddingInPixels = 0.0f;

        private static ProfilePictureBatcher sharedInstance = null;
        
        // Works as a manager of the Profile Pictures sent to the texture
        // Passing NoSlot as a slot means the picture doesn't have a slot yet
        private Material quadMaterial = null;
        private Mesh quadMesh = null;
        private bool[] profileSlots = null;
        private Rect[] profileUVs = null;

        private int cellsPerRow;
        private int cellsPerColumn;

        private bool isAtlasInitialized;

        #region Unity API

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }
        #endregion

        /// <summary>
        ///     Releases a slot in the profile texture. Call this before a Profile Picture 
        ///     is destroyed to free the allocated space and prevent reaching the picture limit in atlas.
        ///		It doesn't need to be called when changing textures
        ///		Passing NoSlot as a slot is OK.
        /// </summary>
        public void RemoveProfilePicture(int slot)
        {
        }

        private void SetUpUvMapping()
        {
        }

        private void SetUpRendering()
        {
        }

        /// <summary>
        ///     Receives a new profile picture and sends it to the given slot on the atlas
        /// </summary>
        private void RenderTextureAtSlot(Texture2D texture, int slot)
        {
        }

        private void RenderOneFrame()
        {
        }

        /// <summary>
        ///     Property giving read/write access to the ProfilePictureBatcher instance.
        /// </summary>
        public static ProfilePictureBatcher instance
        {
            get
            {
                return sharedInstance;
            }

            private set
            {
                sharedInstance = value;
            }
        }
    }
}
