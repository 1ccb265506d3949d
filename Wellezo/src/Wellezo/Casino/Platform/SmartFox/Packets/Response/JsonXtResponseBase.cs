/*
 * Fixes the action key to "xt" for every JSON extension response built on it.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class JsonXtResponseBase : JsonResponseBase
    {
        public override string actionKey
        {
            get { return "xt"; }
        }
    }
}
