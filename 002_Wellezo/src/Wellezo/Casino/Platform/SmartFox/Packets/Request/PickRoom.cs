namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class PickRoom : XtRequestBase
	{
		public int shootoutId;
		public int shootoutVersionId;

		public PickRoom()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
