/*
 * Binds string slots 4 to 8 to server, room, room type, signature and timestamp. The nullable
 * types let a slot stay unset.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class HyperJoin : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        /// <summary>
        /// A static settable field that starts null, so commandKey returns null until the field is
        /// assigned.
        /// </summary>
        public static string Command = null;

        public override string commandKey
        {
            get { return Command; }
        }
        
        [SPath(4)]
        public int? server;
        
        [SPath(5)]
        public int? room;
        
        [SPath(6)]
        public int? roomType;
        
        [SPath(7)]
        public string signature;
        
        [SPath(8)]
        public long? timestamp;
    }
}
