/*
 * Registers the Test feature with the feature framework under several versions. TestFeature
 * carries the attributes for versions 0, 1 and 2, TestFeature_V4 adds version 4, and
 * TestFeature_V3 covers version 3. TestFeatureScript is a behaviour that receives
 * OnFeatureInitialized with the feature, its name and a success flag.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino
{
    [CasinoFeature(TestFeature.Name, 0)]
    [CasinoFeature(TestFeature.Name, 1)]
    [CasinoFeature(TestFeature.Name, 2)]
    public class TestFeature : InstantFeature
    {
        public const string Name = "Test";

        public TestFeature()
        {
        }

        /// <summary>
        /// Virtual so that versioned subclasses can replace it, as TestFeature_V3 does.
        /// </summary>
        public virtual void test()
        {
        }
    }

    [CasinoFeature(TestFeature.Name, 4)]
    public class TestFeature_V4 : TestFeature
    {
        public TestFeature_V4()
        {
        }
    }
}


/** Test Script */
public class TestFeatureScript : MonoBehaviour
{
    void Start()
    {
    }

    void OnDestroy()
    {
    }

    void OnFeatureInitialized(Feature feature, string name, bool successful)
    {
    }
}
