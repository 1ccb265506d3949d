/*
 * Singleton holding the current device description and the detected operating system, shared
 * through its single instance.
 */
namespace Wellezo.Casino.Utility.DeviceInformation
{
    using Wellezo.Casino;

    public class DeviceInfo : Singleton<DeviceInfo>
    {
        private DeviceBase internalCurrentDevice;

        private OperatingSystem internalOperatingSystem;

        public DeviceInfo()
        {
        }
    }
}
