using UnityEngine;
using Wellezo.Core.Tracking;
using Wellezo.Casino.Unity.Builders;
using Wellezo.Casino.WorldSpace;

namespace Wellezo.Casino.Unity.Compilation
{
  public class PrefabReplacer
  {
    #region Public Static Methods
    /// <summary>
    /// Replaces the prefabs in a screen with markers.
    /// </summary>
    public static void ReplacePrefabsWithMarkers(GameObject gameObject)
    {
    }
    #endregion
  }
}
