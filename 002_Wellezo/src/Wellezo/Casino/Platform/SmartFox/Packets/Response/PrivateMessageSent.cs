using System.Collections.Generic;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class PrivateMessageSent : StringXtResponseBase, ISmartFoxStringResponsePacket 
	{
		public const string Command = "privateMessageSent";

		public override string commandKey
		{
			get { return Command; }
		}
		
		[SPath(4)]
		private SmartFoxDataObject data;
		private bool _success;
		private int _messageId;
		private List<long> _zLiveIds;
		private int _clientMessageId;

		public bool success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}
		
		public int messageId
		{
			get
			{
				return this._messageId;
			}
			set
			{
				this._messageId = value;
			}
		}
		
		public List<long> zLiveIds
		{
			get
			{
				return this._zLiveIds;
			}
			set
			{
				this._zLiveIds = value;
			}
		}
		
		public int clientMessageId
		{
			get
			{
				return this._clientMessageId;
			}
			set
			{
				this._clientMessageId = value;
			}
		}
	}
}
