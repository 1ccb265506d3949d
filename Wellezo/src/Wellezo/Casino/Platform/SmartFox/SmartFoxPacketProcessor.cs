/*
 * Creates one handler for each wire format up front and reuses them for every message passed to
 * Process.
 */
using System.Runtime.CompilerServices;
using Wellezo.Casino.Platform.SmartFox.Handler;

namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Hands each incoming message to the handler of its kind: XML ('&lt;'), string ('%') or JSON ('{').
    /// </summary>
    public class SmartFoxPacketProcessor
    {
		private XMLHandler xmlPacketHandler;
		private StringHandler stringPacketHandler;
		private JsonHandler jsonPacketHandler;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmartFoxPacketProcessor()
		{
			this.xmlPacketHandler = new XMLHandler();
			this.stringPacketHandler = new StringHandler();
			this.jsonPacketHandler = new JsonHandler();
		}

		public ISmartFoxPacket Process(string rawData)
		{
			// Null or empty input returns null before rawData[0] is read, which would otherwise be
			// out of range.
			if (string.IsNullOrEmpty(rawData))
			{
				return null;
			}
			switch (rawData[0])
			{
				case '<':
					return this.xmlPacketHandler.Process(rawData);
				case '%':
					return this.stringPacketHandler.Process(rawData);
				case '{':
					return this.jsonPacketHandler.Process(rawData);
				// Unrecognized leading characters also yield null instead of throwing, so callers
				// must treat null as no packet.
				default:
					return null;
			}
		}
	}
}
