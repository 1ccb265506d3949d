using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class PubMessage : SystemRequestBase
	{
		public string message;

		public PubMessage()
		{
		}

		public override void AppendAsXml(StringBuilder builder)
		{
		}
	}
}
