/*
 * Parameterless extension request; its data object carries only the command name.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class ReplayState : XtRequestBase
	{
		public override string commandKey
		{
			get { return "replayState"; }
		}

		public ReplayState()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
