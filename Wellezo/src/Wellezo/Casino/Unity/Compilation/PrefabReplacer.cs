using UnityEngine;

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
