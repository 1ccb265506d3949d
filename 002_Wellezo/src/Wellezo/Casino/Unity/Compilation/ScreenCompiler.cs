using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Slots.Framework;
using Wellezo.Casino.Slots.Tokens;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.Builders;
using Wellezo.Casino.WorldSpace;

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
