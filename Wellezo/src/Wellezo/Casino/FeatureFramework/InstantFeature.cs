namespace Wellezo.Casino.FeatureFramework
{
    // Feature which is effectively instantly instantiated.
    public abstract class InstantFeature : Feature
    {
        protected InstantFeature()
        {
        }

        protected override void Init()
        {
            this.FinishInitialization(true);
        }
    }
}
