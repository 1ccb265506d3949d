/*
 * Public chat request; the text travels in a txt element as CDATA, so markup characters need no
 * escaping.
 */
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class PubMessage : SystemRequestBase
	{
		public string message;

		public PubMessage()
		{
		}

		public override string actionKey
		{
			get { return Response.PubMessage.Command; }
		}

		public override void AppendAsXml(StringBuilder builder)
		{
			builder.Append("<txt><![CDATA[").Append(this.message).Append("]]></txt>");
		}
	}
}
