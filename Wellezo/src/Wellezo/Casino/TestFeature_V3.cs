/*
 * Version 3 of the Test feature, a TestFeature subclass that overrides test.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Casino
{
    [CasinoFeature(TestFeature.Name, 3)]
    public class TestFeature_V3 : TestFeature
    {
        public TestFeature_V3()
        {
        }

        public override void test()
        {
        }
    }
}
