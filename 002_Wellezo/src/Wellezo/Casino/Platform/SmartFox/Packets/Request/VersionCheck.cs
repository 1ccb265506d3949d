using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class VersionCheck : SystemRequestBase
	{
		public int versionNumber;

		public VersionCheck()
		{
		}

		public override void AppendAsXml(StringBuilder builder)
		{
		}
	}
}
