namespace Wellezo.Casino.FeatureFramework
{
    /// <summary>
    /// Named feature variants for [CasinoFeature(name, (uint)Variant.X)]; Felt is the default one.
    /// </summary>
    public enum Variant : uint
    {
        Felt
    }
}
