using Wellezo.Casino.Auth;

namespace Wellezo.Casino.Auth
{
    public delegate void PlayerUnsignedLongInfoChangedHandler(UserData userData, string propertyName, ulong oldValue, ulong newValue);
}
