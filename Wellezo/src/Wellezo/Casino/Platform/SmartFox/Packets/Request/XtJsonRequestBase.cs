/*
 * Base for JSON extension requests: message type 'xt', action 'xtReq', room 1 unless a subclass
 * overrides it, and an operation object that holds the command before subclasses add their
 * parameters.
 */
using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class XtJsonRequestBase : JsonRequestBase
	{
		protected const int Lobby = 1;

		public XtJsonRequestBase()
		{
		}

		public override string messageType
		{
			get { return "xt"; }
		}

		public override string actionKey
		{
			get { return "xtReq"; }
		}

		protected override int extensionRoomId
		{
			get { return Lobby; }
		}

		protected override void Populate(Dictionary<string, object> parameters)
		{
			parameters[JsonResponseBase.COMMAND_KEY] = this.commandKey;
			this.PopulateParameters(parameters);
		}

		protected virtual void PopulateParameters(Dictionary<string, object> parameters)
		{
		}
	}
}
