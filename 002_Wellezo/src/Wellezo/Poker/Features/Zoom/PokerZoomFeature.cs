using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Zoom;
using Wellezo.Poker.FeatureFramework;

namespace Wellezo.Poker.Features.Zoom
{
    [PokerFeature("Zoom")]
    public class PokerZoomFeature : ZoomFeature
    {
        public const string Channel = "PokerZoomFeature";

        private const string AppIdKey = "AppId";

        protected override void Dispose(bool disposing)
        {
        }

        protected override void SendConnectionRequest()
        {
        }

        public void SendUpdatePacket()
        {
        }

        private void OnNewSmartfoxConnection(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
        }
    }
}
