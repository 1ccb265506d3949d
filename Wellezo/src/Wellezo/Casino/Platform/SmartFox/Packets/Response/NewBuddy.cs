/*
 * Reads the newBuddy string response, whose elements 4 to 7 give zid, name and two profile picture
 * strings. This is buddyRequest's layout shifted down one place, without the shout id.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class NewBuddy : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "newBuddy";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        public string zid;

        [SPath(5)]
        public string name;

        [SPath(6)]
        public string profilePicture;

        [SPath(7)]
        public string largeProfilePicture;
    }
}
