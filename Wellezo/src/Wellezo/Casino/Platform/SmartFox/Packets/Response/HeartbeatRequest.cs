/*
 * Reads the heartBeatRequest string response, keeping element 4 as a SmartFoxDataObject and
 * exposing its id entry.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class HeartbeatRequest : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "heartBeatRequest";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject Data;

        /// <summary>
        /// The beat's id, sent back in the answer.
        /// </summary>
        public string id
        {
            // Returns null rather than throwing when element 4 was not parsed into an object.
            get { return this.Data != null ? this.Data.GetUtfString("id") : null; }
        }
    }
}
