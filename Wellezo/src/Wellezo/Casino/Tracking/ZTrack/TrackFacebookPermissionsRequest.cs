using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Tracking.ZTrack
{
    /// <summary>
    /// This request objet is responsible for sending the client's cueent facebook permissions back
    /// to the server for tracking purposes ONLY.
    /// </summary>
    public class TrackFacebookPermissionsRequest : AjaxRequest
    {
        /// <summary>
        /// Contains the counter string.
        /// </summary>
        public const string CounterParameterKey = "counter";
        /// <summary>
        /// Governs how much data is sent up, as this data is very large.
        /// </summary>
        public const string KingdomParameterKey = "kingdom";
        /// <summary>
        /// Describes what type of payload is sent in - because data can be binary/encoded
        /// then the flag here makes sure it properly decodes it.
        /// </summary>
        public const string PhylumParameterKey = "phylum";

        private const string Action = "trackFacebookPermissions";

        public TrackFacebookPermissionsRequest(string counter, string kingdom, string phylum)
            : base(Action)
        {
            this.AddParameter(CounterParameterKey, counter);
            this.AddParameter(KingdomParameterKey, kingdom);
            this.AddParameter(PhylumParameterKey, phylum);
        }
    }
}
