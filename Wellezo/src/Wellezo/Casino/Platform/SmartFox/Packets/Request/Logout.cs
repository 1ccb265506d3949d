/*
 * System request whose action is the logout command and whose body is left empty.
 */
using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Logout : SystemRequestBase
	{
		public Logout()
		{
		}

		public override string actionKey
		{
			get { return Response.Logout.Command; }
		}

		public override void AppendAsXml(StringBuilder builder)
		{
		}
	}
}
