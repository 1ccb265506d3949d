using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;

namespace Wellezo.Casino.Unity.ObjectPool
{
    /**
     * Simple Object to Test the Object Pool.
     */
    public class TestPoolable : Behavior, IPoolable
    {
        /** Renderer for this Object. */
        public Renderer renderer;

        /**
         * Retrieved From Pool (turn on the renderer)
         */
        public void OnRetrievedFromPool()
        {
            renderer.enabled = true;
        }

        /**
         * Returned to pool (turn off the renderer)
         */
        public void OnReturnedToPool()
        {
            renderer.enabled = false;
        }
    }
}
