/*
 * Minimal Ajax feature registered with the feature framework as TestAjax version 0. It overrides
 * the success and failure hooks of AjaxFeature and exposes test as its public entry.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;

namespace Wellezo.Casino
{
    [CasinoFeature("TestAjax", 0)]
    public class TestAjax : AjaxFeature
    {
        public TestAjax()
        {
        }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest("testAjax");
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return true;
        }

        protected override void HandleFailure(AjaxResponse response)
        {
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
        }

        public void test()
        {
        }
    }
}
