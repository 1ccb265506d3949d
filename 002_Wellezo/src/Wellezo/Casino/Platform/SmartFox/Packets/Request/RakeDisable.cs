namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class RakeDisable : XtRequestBase
	{
		public RakeDisable()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
