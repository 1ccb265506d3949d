/*
 * Abstract description of the device the game runs on. A platform subclass fills its identifiers,
 * app version, asset bundle tag and platform id through protected setters. The base also declares
 * overridable default, warning, error and exception log hooks, all using the shared "Device Info"
 * channel name. Listeners subscribe to localeChanged, whose arguments carry both the previous and
 * the new locale, so a handler can react to the switch without keeping its own copy.
 */
namespace Wellezo.Casino.Utility.DeviceInformation
{
    using System;

    public abstract class DeviceBase
    {
        private const string HDBundleId = "com.wellezo.pokerhd";

        protected const string Channel = "Device Info";

        /// <summary>
        /// Current locale text, kept by the subclass and open to it so the locale can be compared
        /// or replaced there.
        /// </summary>
        protected string internalDeviceLocale;

        public event ChangedLocaleHandler localeChanged;

        public DeviceBase()
        {
        }

        public virtual void DefaultLog(string output)
        {
        }

        public virtual void WarningLog(string output)
        {
        }

        public virtual void ErrorLog(string output)
        {
        }

        public virtual void ExceptionLog(Exception e, string message)
        {
        }

        /// <summary>
        /// The setter is private, so only DeviceBase itself can assign the aspect ratio, not a
        /// platform subclass.
        /// </summary>
        public AspectRatio aspectRatio { get; private set; }

        public PlatformId platformId { get; protected set; }

        public string assetBundleTag { get; protected set; }

        public float appVersion { get; protected set; }

        public string uniqueDeviceId { get; protected set; }

        public string advertisementId { get; protected set; }

        public string androidDeviceId { get; protected set; }

        public string oldIpId { get; protected set; }

        public string ios7DeviceId { get; protected set; }

        public string macAddress { get; protected set; }

        public string bundleId { get; protected set; }

        public class LocaleChangedEventArgs : EventArgs
        {
            public string oldLocale;

            public string newLocale;
        }

        /// <summary>
        /// Each value is width divided by height times 100 with the fraction dropped; for example
        /// 16/9 = 1.777… gives 177 and 4/3 = 1.333… gives 133, while Other is 0.
        /// </summary>
        public enum AspectRatio
        {
            FourByThree = 133,
            FiveByFour = 125,
            SixteenByTen = 160,
            SixteenByNine = 177,
            Other = 0
        }

        public enum CarrierId
        {
            Default = -1,
            AmazonKindle = 22,
            iPad = 25
        }

        public delegate void ChangedLocaleHandler(object sender, LocaleChangedEventArgs e);

        /// <summary>
        /// Values are explicit and not contiguous, and any int still casts to PlatformId without
        /// error, so a cast from outside data can yield an unnamed value.
        /// </summary>
        public enum PlatformId
        {
            Iphone = 2,
            Android = 3,
            Ipad = 8,
            AndroidTablet = 13,
            KindleTablet = 24,
            IpadRetina = 25,
            IpadMini = 82,
            WindowsPhone = 26,
            Metro = 27
        }
    }
}
