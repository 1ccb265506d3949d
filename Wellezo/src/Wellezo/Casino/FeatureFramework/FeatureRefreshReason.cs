/*
 * Lists the reasons a feature refresh can be triggered, fixed at int values 0 to 3.
 */
namespace Wellezo.Casino.FeatureFramework
{
    public enum FeatureRefreshReason : int
    {
        PermissionChanged = 0,
        UserSessionChanged = 1,
        Login = 2,
        Logout = 3
    }
}
