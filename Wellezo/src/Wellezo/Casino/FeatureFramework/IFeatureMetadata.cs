namespace Wellezo.Casino.FeatureFramework
{
    using System;

    /// <summary>
    /// What the registry disposes of when a feature is reset.
    /// </summary>
    public interface IFeatureMetadata : IDisposable
    {
    }
}
