namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperPlayNow : XtRequestBase
	{

		public HyperPlayNow()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
