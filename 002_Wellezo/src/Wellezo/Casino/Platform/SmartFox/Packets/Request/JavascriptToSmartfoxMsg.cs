namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class JavascriptToSmartfoxMsg : XtRequestBase
	{
		public string workType;
		public string messageName;

		public JavascriptToSmartfoxMsg()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
