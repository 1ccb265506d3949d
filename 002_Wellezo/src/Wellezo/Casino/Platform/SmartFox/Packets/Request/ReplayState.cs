namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class ReplayState : XtRequestBase
	{
		public ReplayState()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
