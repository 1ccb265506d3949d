using UnityEngine;

namespace Wellezo.Casino.Unity
{
    /// <summary>
    /// Helpers for placing views by the objects around them.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// The nearest T on the object or above it, or null.
        /// </summary>
        public static T FindInParents<T>(Transform view) where T : Component
        {
            for (Transform t = view; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Where the target stands as seen from the anchor's own space.
        /// </summary>
        public static Vector3 GetAnchorPos(Transform anchor, Transform target)
        {
            return anchor.InverseTransformPoint(target.position);
        }
    }
}
