/*
 * Reports the result of a private message send. The data object at string index 4 is filled
 * through its SPath attribute, and ParseData then copies its success flag, message id, client
 * message id and "otherZ" list into the public properties.
 */
using System;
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

		protected internal override void ParseData(string[] data)
		{
			// With no data object, every property keeps its default and zLiveIds stays null.
			if (this.data == null)
			{
				return;
			}
			this.success = this.data.GetBool("success");
			this.messageId = this.data.GetInt("msgId");
			this.clientMessageId = this.data.GetInt("clientMsgId");
			List<long> ids = new List<long>();
			// A missing "otherZ" entry, or one that is not a list, leaves zLiveIds as an empty
			// list rather than null.
			SmartFoxDataList list = this.data.Children.ContainsKey("otherZ") ? this.data.Children["otherZ"] as SmartFoxDataList : null;
			if (list != null)
			{
				foreach (SmartFoxDataObject id in list)
				{
					// Each entry's Value goes through Convert.ToInt64, so a value that cannot
					// convert throws and ends the parse.
					ids.Add(Convert.ToInt64(id.Value));
				}
			}
			this.zLiveIds = ids;
		}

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
