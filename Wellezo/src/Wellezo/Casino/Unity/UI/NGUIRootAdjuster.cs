using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
    [RequireComponent(typeof(UIRoot))]
    public class NGUIRootAdjuster : MonoBehaviour
    {
        // The ideal height for the target resolution (Ipad 4)
        public int targetHeight = 768;

        private UIRoot mRoot;

        private void Awake()
        {
        }

        // Update is called once per frame
        private void Update()
        {
        }
    }
}
