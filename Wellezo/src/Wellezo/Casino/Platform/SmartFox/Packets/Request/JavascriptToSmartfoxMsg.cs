/*
 * Extension request that sends a work type and a message name as UTF strings under keys of the
 * same names.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class JavascriptToSmartfoxMsg : XtRequestBase
	{
		public override string commandKey
		{
			get { return "javascriptToSmartfoxMsg"; }
		}

		public string workType;
		public string messageName;

		public JavascriptToSmartfoxMsg()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("workType", this.workType);
			dataObject.PutUtfString("messageName", this.messageName);
		}
	}
}
