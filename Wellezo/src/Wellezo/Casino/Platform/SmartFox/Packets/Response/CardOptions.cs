/*
 * Reads the cardOptions string response, taking zid from element 4 and a raw status string from
 * element 5. The raw string becomes a BuddyRequestStatus when buddyRequestStatus is first read.
 * Three fixed strings map to the first three enum values; anything else, null and empty included,
 * becomes Unknown.
 */
using System;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class CardOptions : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        /// <summary>
        /// Unlike the other packets' Command, this is a static field rather than a const, so code
        /// can assign it at run time.
        /// </summary>
        public static string Command = "cardOptions";

        public override string commandKey
        {
            get { return Command; }
        }

        private const string PossibleBuddy = "addBuddy";

        private const string RequestIgnored = "ignoreBuddy";

        private const string IgnoringAllRequests = "ignoreAllBuddy";

        [SPath(4)]
        public string zid;

        [SPath(5)]
        public string rawBuddyRequestStatus;

        /// <summary>
        /// Set only once a non-empty raw status has been seen; a null or empty status is therefore
        /// evaluated again, as Unknown, on every read.
        /// </summary>
        private bool isRawBuddyRequestParsed;

        private CardOptions.BuddyRequestStatus internalBuddyRequestStatus;

        public enum BuddyRequestStatus
        {
            PossibleBuddy,
            RequestIgnored,
            IgnoringAllRequests,
            Unknown
        }

        public CardOptions.BuddyRequestStatus buddyRequestStatus
        {
            get
            {
                if (!this.isRawBuddyRequestParsed)
                {
                    this.DetermineBuddyRequestStatus();
                }
                return this.internalBuddyRequestStatus;
            }
        }

        private void DetermineBuddyRequestStatus()
        {
            bool statusRecognized = false;
            // Once the flag is set, a further call skips this block and resets the status to
            // Unknown; the getter avoids that by calling only while the flag is false.
            if (!this.isRawBuddyRequestParsed && !string.IsNullOrEmpty(this.rawBuddyRequestStatus))
            {
                this.isRawBuddyRequestParsed = true;
                // string.Equals is ordinal and case-sensitive: "ignoreBuddy" gives RequestIgnored,
                // but "IgnoreBuddy" gives Unknown.
                if (RequestIgnored.Equals(this.rawBuddyRequestStatus))
                {
                    this.internalBuddyRequestStatus = BuddyRequestStatus.RequestIgnored;
                    statusRecognized = true;
                }
                else
                {
                    if (PossibleBuddy.Equals(this.rawBuddyRequestStatus))
                    {
                        this.internalBuddyRequestStatus = BuddyRequestStatus.PossibleBuddy;
                        statusRecognized = true;
                    }
                    else if (IgnoringAllRequests.Equals(this.rawBuddyRequestStatus))
                    {
                        this.internalBuddyRequestStatus = BuddyRequestStatus.IgnoringAllRequests;
                        statusRecognized = true;
                    }
                 }
                // A non-empty but unmatched string, such as "block", falls through to Unknown with
                // the flag already set, so it is never checked again.
                if (statusRecognized)
                {
                    return;
                }
            }
            this.internalBuddyRequestStatus = BuddyRequestStatus.Unknown;
        }
    }
}
