/*
 * Succeeds when the configuration bool named leverName equals expectedValue, with defaultValue
 * passed as the fallback to the config lookup.
 */
using System.Collections;

using Wellezo.Casino;

namespace Wellezo.Poker.UI
{
    public class BooleanLeverCheck : DependencyCheck
    {
        public string leverName;
        public bool expectedValue;
        public bool defaultValue;

        private bool result;

        protected override bool wasSuccessful
        {
            get
            {
                return this.result;
            }
        }

        public override void Awake()
        {
            // Set before base.Awake starts the check, so a read before the check finishes sees
            // false.
            this.result = false;
            base.Awake();
        }

        protected override IEnumerator CheckDependency()
        {
            yield return null;

            this.result = CasinoApp.Instance.features.GetConfigLeverValue(this.leverName, this.defaultValue) == this.expectedValue;
        }
    }
}
