using System.Reflection;
using System.Text.RegularExpressions;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	class XMLHandler : BaseHandler
	{
		/// <summary>
		/// Xts the response packet action.
		/// </summary>
		private const string XtResponsePacketAction = "xtRes";

		/// <summary>
		/// The format for building a command key string.
		/// </summary>
		private const string CommandFormat = "{0}-{1}";

		/// <summary>
		/// The packet regex.
		/// </summary>
		static Regex PacketRegex;

		/// <summary>
		/// The command regex.
		/// </summary>
		static Regex CommandRegex;
		
		public XMLHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}
	}
}
