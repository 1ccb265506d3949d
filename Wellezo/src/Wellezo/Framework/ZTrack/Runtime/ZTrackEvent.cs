using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Framework.ZTrack.Runtime.Payloads;

namespace Wellezo.Framework.ZTrack.Runtime
{
    /// <summary>
    /// One ZTrack counter as the Zybit names build it, from the broadest name to the narrowest, with the values sent
    /// along (its payload); Track counts it.
    /// </summary>
    public class ZTrackEvent
    {
        private readonly string counter;
        private readonly string kingdom;
        private readonly string phylum;
        private readonly string className;
        private readonly string family;
        private readonly string genus;
        private ZTrackCustomData payload;

        public ZTrackEvent(string counter, string kingdom, string phylum, string className, string family, string genus)
        {
            this.counter = counter;
            this.kingdom = kingdom;
            this.phylum = phylum;
            this.className = className;
            this.family = family;
            this.genus = genus;
        }

        public ZTrackEvent Payload(ZTrackCustomData payload)
        {
            this.payload = payload;
            return this;
        }

        /// <summary>The event counted under the behavioural codes.</summary>
        public ZTrackBehaviouralLogging Tracking(ZTrackBehaviouralICodes iCodes)
        {
            return new ZTrackBehaviouralLogging(this, iCodes);
        }

        /// <summary>Counts the event; the payload's values go as the counter's value.</summary>
        public void Track()
        {
            ZTrackPhpWrapper.Instance.AppendCounter(this.counter, this.payload == null ? null : this.payload.ToString(), this.kingdom, this.phylum, this.className, this.family, this.genus);
        }
    }
}
