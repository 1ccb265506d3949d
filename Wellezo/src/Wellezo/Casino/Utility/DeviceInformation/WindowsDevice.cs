/*
 * Device description for Windows builds, created from an OperatingSystem detection result and
 * drawing on the WPCompat helpers.
 */
namespace Wellezo.Casino.Utility.DeviceInformation
{
    using System.Net.NetworkInformation;
    using Wellezo.Casino;
    using Wellezo.Casino.Utility.WPCompat;

    public class WindowsDevice : DeviceBase
    {
        private const string WindowsRateUrl = "";

        private const string WindowsRateUrlLever = "";

        public WindowsDevice(OperatingSystem operatingSystem)
        {
        }
    }
}
