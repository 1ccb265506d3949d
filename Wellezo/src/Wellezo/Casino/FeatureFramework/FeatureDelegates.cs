/*
 * Declares the callback that reports whether a named feature initialized successfully.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Casino.FeatureFramework
{
    public delegate void FeatureInitializedHandler(Feature feature, string name, bool successful);
}
