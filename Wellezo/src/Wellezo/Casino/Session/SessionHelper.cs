namespace Wellezo.Casino.Session
{
    /// <summary>
    /// The session of the logged-in user, whose token goes with each Ajax request as "sid".
    /// </summary>
    public class SessionHelper
    {
        /// <summary>
        /// The current session; null until a user logs in.
        /// </summary>
        public static SessionHelper instance { get; set; }

        public string internalSessionToken;
    }
}
