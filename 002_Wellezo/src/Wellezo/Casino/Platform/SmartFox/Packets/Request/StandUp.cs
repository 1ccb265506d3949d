namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class StandUp : XtRequestBase
	{
		public StandUp()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
