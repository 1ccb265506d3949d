namespace Wellezo.Casino.FeatureFramework
{
    public enum FeatureRefreshReason : int
    {
        PermissionChanged = 0,
        UserSessionChanged = 1
    }
}
