using System.Collections.Generic;
using Wellezo.Framework.ZTrack.Runtime.Payloads;
using Wellezo.Framework.ZTrack.Runtime.Targets;

namespace Wellezo.Framework.ZTrack.Runtime
{
    /// <summary>The behavioural codes an event is counted under: its i-code and, where there is one, a sub-code.</summary>
    public class ZTrackBehaviouralICodes
    {
        public readonly string iCode;
        public readonly string subCode;

        public ZTrackBehaviouralICodes(string iCode, string subCode)
        {
            this.iCode = iCode;
            this.subCode = subCode;
        }
    }

    /// <summary>
    /// A ZTrack event with its behavioural codes, the object it is about (its target) and its values; Track counts
    /// the event with all of them as its values.
    /// </summary>
    public class ZTrackBehaviouralLogging
    {
        private readonly ZTrackEvent zTrackEvent;
        private readonly ZTrackBehaviouralICodes iCodes;
        private ZTable target;
        private ZTrackCustomData payload;

        public ZTrackBehaviouralLogging(ZTrackEvent zTrackEvent, ZTrackBehaviouralICodes iCodes)
        {
            this.zTrackEvent = zTrackEvent;
            this.iCodes = iCodes;
        }

        public ZTrackBehaviouralLogging Target(ZTable target)
        {
            this.target = target;
            return this;
        }

        public ZTrackBehaviouralLogging Payload(ZTrackCustomData payload)
        {
            this.payload = payload;
            return this;
        }

        public void Track()
        {
            Dictionary<string, string> values = this.payload == null ? new Dictionary<string, string>() : new Dictionary<string, string>(this.payload.values);
            values["icode"] = this.iCodes.iCode;
            if (this.iCodes.subCode != null)
            {
                values["subcode"] = this.iCodes.subCode;
            }
            if (this.target != null)
            {
                values["table"] = this.target.id;
            }
            this.zTrackEvent.Payload(new ZTrackCustomData(values)).Track();
        }
    }
}

namespace Wellezo.Framework.ZTrack.Runtime.Targets
{
    /// <summary>A table as the object a ZTrack event is about: its id and name.</summary>
    public class ZTable
    {
        public readonly string id;
        public readonly string name;

        public ZTable(string id, string name)
        {
            this.id = id;
            this.name = name;
        }
    }
}
