using Wellezo.Casino.Platform.Zoom.Packets.Response;

namespace Wellezo.Casino.Platform.Zoom.Handler 
{
    class StringHandler
	{
	    private ZoomPacketCollection packetCollection;
		public StringHandler()
		{
		}
	}
}
