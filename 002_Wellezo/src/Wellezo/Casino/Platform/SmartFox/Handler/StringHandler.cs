using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	class StringHandler : BaseHandler
	{
		private const string PacketAction = "xtRes";
		private const string CommandFormat = "{0}-{1}";
		
		public StringHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}
	}
}
