using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Logout : SystemRequestBase
	{
		public Logout()
		{
		}

		public override void AppendAsXml(StringBuilder builder)
		{
		}
	}
}
