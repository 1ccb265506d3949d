namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperFindRoom : XtRequestBase
	{
		// Optional
		public int? maxPlayers;
		public long? smallBlind;
		public string speed;
		
		public HyperFindRoom()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
