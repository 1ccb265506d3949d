/*
 * Declares eight callback signatures for a change to one named player property. They differ only
 * in the value type: string, bool, int, uint, long, float, double and ulong.
 */
using Wellezo.Casino.Auth;

namespace Wellezo.Casino.Auth
{
    /// <summary>
    /// Each handler receives the UserData that changed, the property's name, and its old and new
    /// values.
    /// </summary>
    public delegate void PlayerStringInfoChangedHandler(UserData userData, string propertyName, string oldValue, string newValue);
    public delegate void PlayerBoolInfoChangedHandler(UserData userData, string propertyName, bool oldValue, bool newValue);
    public delegate void PlayerIntInfoChangedHandler(UserData userData, string propertyName, int oldValue, int newValue);
    public delegate void PlayerUnsignedIntInfoChangedHandler(UserData userData, string propertyName, uint oldValue, uint newValue);
    public delegate void PlayerLongInfoChangedHandler(UserData userData, string propertyName, long oldValue, long newValue);
    public delegate void PlayerFloatInfoChangedHandler(UserData userData, string propertyName, float oldValue, float newValue);
    public delegate void PlayerDoubleInfoChangedHandler(UserData userData, string propertyName, double oldValue, double newValue);
    public delegate void PlayerUnsignedLongInfoChangedHandler(UserData userData, string propertyName, ulong oldValue, ulong newValue);
}
