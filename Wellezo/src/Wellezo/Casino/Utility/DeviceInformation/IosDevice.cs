/*
 * iOS device description whose ids, locale, app version and bundle id come from native functions
 * imported from __Internal, the app's own statically linked binary. The log overrides send output
 * to the native DoLog entry point rather than to Unity's log. A separate step classifies which
 * kind of iOS device this is. The store rating address is built by joining a prefix, an app id and
 * a suffix.
 */
namespace Wellezo.Casino.Utility.DeviceInformation
{
    using System.Runtime.InteropServices;
    using Wellezo.Casino;

    public class IosDevice : DeviceBase
    {
        /// <summary>
        /// The app id string goes between this prefix and the suffix below to form the full rating
        /// address.
        /// </summary>
        private const string IPhoneRatingUrlPrefix = "itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=";

        private const string IPhoneRatingUrlSuffix = "&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software";

        private const string IPhoneId = "354902315";

        private const string IPhoneHDId = "517113843";

        /// <summary>
        /// __Internal entry points resolve only in an iOS player build, so these functions are
        /// callable only on that platform.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "GetUniqueIosDeviceId")]
        private static extern string GetUniqueIosDeviceId(string versionNumber);

        [DllImport("__Internal", EntryPoint = "GetIos7Id")]
        private static extern string GetIos7Id();

        [DllImport("__Internal", EntryPoint = "GetIosMacAddress")]
        private static extern string GetIosMacAddress(string versionNumber);

        [DllImport("__Internal", EntryPoint = "GetIosAdvertisementId")]
        private static extern string GetIosAdvertisementId();

        [DllImport("__Internal", EntryPoint = "GetIosLocale")]
        private static extern string GetIosLocale();

        [DllImport("__Internal", EntryPoint = "GetIosAppVersion")]
        private static extern string GetIosAppVersion();

        [DllImport("__Internal", EntryPoint = "GetIosBundleId")]
        private static extern string GetIosBundleId();

        [DllImport("__Internal", EntryPoint = "DoLog")]
        private static extern void DoLog(string output);

        public IosDevice(OperatingSystem operatingSystem)
        {
        }

        private void DetermineIosDeviceType()
        {
        }

        public override void DefaultLog(string output)
        {
        }

        public override void ErrorLog(string output)
        {
        }

        public override void WarningLog(string output)
        {
        }
    }
}
