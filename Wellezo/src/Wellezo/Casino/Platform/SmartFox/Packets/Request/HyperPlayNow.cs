/*
 * Request with no parameters; its data object holds only the command name.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperPlayNow : XtRequestBase
	{
		public override string commandKey
		{
			get { return "hyperPlayNow"; }
		}


		public HyperPlayNow()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
