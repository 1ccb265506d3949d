using Wellezo.Casino.Auth;

namespace Wellezo.Casino.FeatureFramework
{
    /// <summary>
    /// This class is a basic class that just has keywords and functions to
    /// do message replacement on strings sent by the server. Usually, messaging
    /// should be handled directly by features, but this is for the broader case
    /// outside of features.
    /// </summary>
    public static class MessageCustomization
    {
        private const string NameToken = "name";
    }
}
