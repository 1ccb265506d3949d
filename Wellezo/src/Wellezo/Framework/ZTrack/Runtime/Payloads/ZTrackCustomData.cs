using System.Collections.Generic;

namespace Wellezo.Framework.ZTrack.Runtime.Payloads
{
    /// <summary>Named values sent along with a ZTrack event; as text, their JSON object.</summary>
    public class ZTrackCustomData
    {
        public readonly Dictionary<string, string> values;

        public ZTrackCustomData(Dictionary<string, string> values)
        {
            this.values = values;
        }

        public override string ToString()
        {
            return LitJson.JsonMapper.ToJson(this.values);
        }
    }

    /// <summary>A ZTrack event named by its genus alone, with its values.</summary>
    public class GenericPayload
    {
        private readonly ZTrackEvent zTrackEvent;

        public GenericPayload(ZTrackCustomData data, string genus)
        {
            this.zTrackEvent = new ZTrackEvent(null, null, null, null, null, genus).Payload(data);
        }

        public void Track()
        {
            this.zTrackEvent.Track();
        }
    }
}
