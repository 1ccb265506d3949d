/*
 * Parameterless extension request; its data object carries only the command name.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class RakeDisable : XtRequestBase
	{
		public override string commandKey
		{
			get { return "rakeDisable"; }
		}

		public RakeDisable()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
