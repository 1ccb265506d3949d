namespace Wellezo.Casino.Auth
{
    /// <summary>
    /// SNID holds all numeric values for the different SNIDs.
    /// </summary>
    public enum SNID
    {
        /// <summary> Facebook user </summary>
        Facebook   = 1,
        /// <summary> Anonymous/Guest user </summary>
        Guest      = 24,
        SecureGuest = 29,
        /// <summary> Api (Auth and Rewards Platform) internal use. </summary>
        Snapi      = 18
    }
}
