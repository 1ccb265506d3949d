using UnityEngine;
using Wellezo.Casino.Platform;

namespace Wellezo.Poker.Auth
{
    /// <summary>
    /// Tool to introduce the security requirements of a SecureGuest password.
    /// </summary>
    public static class SecureGuestPasswordHelper
    {
        public enum PasswordStatus
        {
            OK = 0,
            FAILED_LENGTH = 1,
            FAILED_COMPARISON = 2,
            FAILED_CHARACTER_CHECK = 3
        }

        /// <summary>
        /// Stat names
        /// </summary>
        private const string OkStatName = "ok";
        private const string FailedLengthStatName = "failedLength";
        private const string FailedComparisonStatName = "failedComparison";
        private const string FailedCharacterCheckStatName = "failedCharacterCheck";
    }
}
