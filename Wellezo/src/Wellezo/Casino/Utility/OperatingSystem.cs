/*
 * Detects which operating system is running and its version string, with one parsing step each for
 * Android, iOS and Windows. osVersion is readable everywhere but set only inside this class.
 */
namespace Wellezo.Casino.Utility
{
    using System;
    using Wellezo.Casino;

    public class OperatingSystem
    {
        /// <summary>
        /// Zero-based index 2, so the third piece of a split version string is taken on Android.
        /// </summary>
        private const int AndroidVersionNumberIndex = 2;

        private static readonly char[] VersionStringSeparator;

        private OSType osType;

        public string osVersion { get; private set; }

        public OperatingSystem()
        {
        }

        private void DetermineAndroidVersion()
        {
        }

        private void DetermineIosVersion()
        {
        }

        private void DetermineWindowsVersion()
        {
        }

        public enum OSType
        {
            Android,
            Ios,
            Windows,
            Editor,
            Unknown
        }
    }
}
