/*
 * Builds the "setGcmDeviceToken" EPRequest. It pairs the given token under "token" with the app's
 * bundle identifier under "bundleId", which is read at construction time.
 */
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.Notifications
{
    /// <summary>
    /// Request object that sends device token request on login
    /// </summary>
    public class SetGcmDeviceTokenRequest : EPRequest
    {
        public const string DeviceTokenRequestKey = "token";
        public const string BundleIdentifierRequestKey = "bundleId";

        public SetGcmDeviceTokenRequest(string deviceToken)
            : base("setGcmDeviceToken")
        {
            this.AddParameter(DeviceTokenRequestKey, deviceToken);
            this.AddParameter(BundleIdentifierRequestKey, UnityEngine.Application.bundleIdentifier);
        }
    }
}
