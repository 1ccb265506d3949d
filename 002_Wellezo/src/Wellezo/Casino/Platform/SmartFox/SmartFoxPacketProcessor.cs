using Wellezo.Casino.Platform.SmartFox.Handler;

namespace Wellezo.Casino.Platform.SmartFox
{
    public class SmartFoxPacketProcessor
    {
		private XMLHandler xmlPacketHandler;
		private StringHandler stringPacketHandler;
		private JsonHandler jsonPacketHandler;
	}
}
