using System.Reflection;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	class JsonHandler : BaseHandler
	{
		private const string CommandFormat = "{0}-{1}";
	
		public JsonHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}
	}
}
