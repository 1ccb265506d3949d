using System.Collections.Generic;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class XtJsonRequestBase : JsonRequestBase
	{
		protected const int Lobby = 1;

		public XtJsonRequestBase()
		{
		}

		protected override void Populate(Dictionary<string, object> parameters)
		{
		}

		protected virtual void PopulateParameters(Dictionary<string, object> parameters)
		{
		}
	}
}
