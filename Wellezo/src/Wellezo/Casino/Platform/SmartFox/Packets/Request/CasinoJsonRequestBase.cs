/*
 * An abstract XtJsonRequestBase subclass that adds only a parameterless constructor.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class CasinoJsonRequestBase : XtJsonRequestBase
	{
		public CasinoJsonRequestBase()
		{
		}
	}
}
