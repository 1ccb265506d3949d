using Wellezo.Casino.Network;

namespace Wellezo.Poker.Features.Zade
{
    /// <summary> Send Request to let know the server the device model and memory </summary>
    public class ZadeAdManagerRequest : AjaxRequest
    {
        private const string DeviceModel = "deviceModel";
        private const string DeviceMemory = "deviceMemory";
        public const string Action = "zadeAdManager";

        public ZadeAdManagerRequest() : base(Action)
        {
            this.AddParameter(DeviceModel, UnityEngine.SystemInfo.deviceModel);
            this.AddParameter(DeviceMemory, UnityEngine.SystemInfo.systemMemorySize);
        }
    }
}
