/*
 * Declares the string-format "userUnderUP" response. It holds a private data object from field
 * index 4, plus string constants for the "timeout" and "stoodup" type values and a four-member
 * Reason enum.
 */
using System;
using System.Xml.Serialization;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacketAttribute]
	public class UserUnderUnreachableProtect : StringXtResponseBase, ISmartFoxStringResponsePacket
	{		
		public const string Command = "userUnderUP";

		public override string commandKey
		{
			get { return Command; }
		}
        
		public const string TypeTimeout = "timeout";
		public const string TypeStoodup = "stoodup";
		
		public enum Reason
		{
			Timeout,
			Stoodup,
			Invalid,
			CHAIR_REASSIGNED,
		}

		// SmartFoxDataObject(0):Boolean userID:Number chips:Number name:String
		[SPath(4)]
		private SmartFoxDataObject data;
	}
}
