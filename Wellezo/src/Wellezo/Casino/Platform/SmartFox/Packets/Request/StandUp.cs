/*
 * Parameterless extension request carrying only its command name.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class StandUp : XtRequestBase
	{
		public override string commandKey
		{
			get { return "standUp"; }
		}

		public StandUp()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
