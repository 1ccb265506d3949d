/*
 * Parameterless extension request; its data object carries only the command name.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class RakeEnable : XtRequestBase
	{
		public override string commandKey
		{
			get { return "rakeEnable"; }
		}

		public RakeEnable()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
