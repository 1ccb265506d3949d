/*
 * Holds an empty constructor and an empty static method that takes a screen's game object.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;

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
