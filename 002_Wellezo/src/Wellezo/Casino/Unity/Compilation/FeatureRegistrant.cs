using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity.Builders;

namespace Wellezo.Casino.Unity.Compilation
{
  public class FeatureRegistrant
  {
    public FeatureRegistrant()
    {
    }

    public static void RegisterFeaturesInScreen(GameObject gameObject)
    {
    }
  }
}
