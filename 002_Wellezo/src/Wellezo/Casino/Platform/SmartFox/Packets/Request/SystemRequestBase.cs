namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class SystemRequestBase : RequestBase
	{
		public SystemRequestBase()
		{
		}
	}
}
