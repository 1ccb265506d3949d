/*
 * System requests use the message type 'sys', and their command key is their action key.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class SystemRequestBase : RequestBase
	{
		public SystemRequestBase()
		{
		}

		public override string messageType
		{
			get { return "sys"; }
		}

		public override string commandKey
		{
			get { return this.actionKey; }
		}
	}
}
