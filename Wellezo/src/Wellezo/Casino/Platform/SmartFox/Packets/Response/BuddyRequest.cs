/*
 * Reads the buddyRequest string response. Elements 4 through 8 fill, in order, an int shoutId,
 * then zid, then name, then the two profile picture strings.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class BuddyRequest : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "buddyRequest";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public int shoutId;

        [SPath(5)]
        public string zid;

        [SPath(6)]
        public string name;

        [SPath(7)]
        public string profilePicture;

        [SPath(8)]
        public string largeProfilePicture;
    }
}
