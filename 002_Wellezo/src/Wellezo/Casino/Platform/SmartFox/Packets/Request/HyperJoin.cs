namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperJoin : XtRequestBase
	{
		public int? room;
		public string pass;
		public int? roomType;
		public long? timestamp;
		public int? server;
		public string friend;
	
		public HyperJoin()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
