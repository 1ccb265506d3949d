/*
 * Device description used when running in the editor, built from a detected operating system.
 */
namespace Wellezo.Casino.Utility.DeviceInformation
{
    using System.Net.NetworkInformation;

    public class EditorDevice : DeviceBase
    {
        public EditorDevice(OperatingSystem operatingSystem)
        {
        }
    }
}
