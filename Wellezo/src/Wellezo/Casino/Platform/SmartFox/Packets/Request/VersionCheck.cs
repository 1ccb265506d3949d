/*
 * System request whose body is a ver element with the version number in its v attribute, such as
 * <ver v='100' />.
 */
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class VersionCheck : SystemRequestBase
	{
		public int versionNumber;

		public VersionCheck()
		{
		}

		public override string actionKey
		{
			get { return "versionCheck"; }
		}

		public override void AppendAsXml(StringBuilder builder)
		{
			builder.Append("<ver v='").Append(this.versionNumber).Append("' />");
		}
	}
}
