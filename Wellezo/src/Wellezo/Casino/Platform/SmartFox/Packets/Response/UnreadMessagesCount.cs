/*
 * Describes the string-format "unreadMessagesCount" response. A private data object is mapped from
 * field index 4 by its SPath attribute, while totalUnread and unreadCounts can be set only by this
 * class or its subclasses.
 */
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UnreadMessagesCount : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "unreadMessagesCount";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private SmartFoxDataObject data;
		
		public int totalUnread
        {
            protected set;
            get;
        }
		
		public CheckableDictionary unreadCounts
        {
            protected set;
            get;
        }
    }
}
