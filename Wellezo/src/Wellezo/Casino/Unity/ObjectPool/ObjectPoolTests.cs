using UnityEngine;
using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity.ObjectPool
{
    /**
     * Test for the object pool.
     */
    public class ObjectPoolTests : Behavior
    {
        /** Name of prefab to fetch */
        public string prefabName;

        /**
         * Update our position in the frame.
         */
        private void Update()
        {
        }

        /**
         * Clean up
         */
        private void OnDestroy()
        {
        }
    }
}
