using System.Collections.Generic;
using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	/// <summary>
	/// Reads '%xt%command%room%field4%field5%…%' messages; [SPath(n)] names field n. An empty field
	/// leaves a member that is not a string as it was.
	/// </summary>
	class StringHandler : BaseHandler
	{
		private const string PacketAction = "xtRes";
		private const string CommandFormat = "{0}-{1}";
		
		public StringHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}

		public override ISmartFoxPacket Process(string rawData)
		{
			// The closing '%' leaves an empty last field, which the packets' lengths count.
			string[] data = rawData.Split('%');
			if (data.Length < 3)
			{
				return null;
			}
			ISmartFoxPacket packet = packetCollection.GetPacketByAction(string.Format(CommandFormat, PacketAction, data[2])) ?? new StringXtResponse();
			foreach (KeyValuePair<MemberInfo, object> field in packetCollection.GetPacketFields(packet.GetType()))
			{
				SPath path = field.Value as SPath;
				ISmartFoxParser parser;
				if (path != null && SmartFoxParserFactory.TryGetParserForType(SmartFoxParserFactory.GetMemberType(field.Key), out parser))
				{
					parser.ParseAndFillInDestinationObject(path.Path, data, field.Key, packet);
				}
			}
			StringResponseBase response = packet as StringResponseBase;
			if (response != null)
			{
				response.action = PacketAction;
				response.ParseData(data);
			}
			return packet;
		}
	}
}
