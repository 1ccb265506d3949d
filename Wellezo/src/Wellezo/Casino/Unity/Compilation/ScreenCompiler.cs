using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.Compilation
{
  public class ScreenCompiler
  {
    #region Public Static Methods
    /// <summary>
    /// Compiles the screen game object.
    /// </summary>
    public static void CompileScreen(GameObject gameObject)
    {
    }

    #endregion
  }
}
