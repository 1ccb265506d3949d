namespace Wellezo.Casino.Network
{
    /// <summary> Epsilon error codes </summary>
    public enum EPErrorCode : int
    {
        Undefined = 0,

        NoError = 1,            // positive value for success
        GenericFailure = -1,    // NOTE THIS IS NOT SUPPOSED TO BE RETURNED BY THE SERVER

        GuestExist = -950,
        LoginFailure = -987,
        HttpsRequired = -988,
        DeprecatedCommand = -989,
        BlockedIp = -990,
        Hack = -991,
        IncognitoOff = -992,
        InvalidPlatform = -993,
        MissingParams = -994,
        InvalidCredential = -995,
        InvalidCommand = -996,
        BannedUser = -997,
        Unknown = -998,
        Hardgated = -999
    }
}
