namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class RakeEnable : XtRequestBase
	{
		public RakeEnable()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
