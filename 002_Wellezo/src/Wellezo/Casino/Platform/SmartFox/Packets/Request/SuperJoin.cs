namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class SuperJoin : XtRequestBase
	{
		public int roomToJoin;
		public bool shouldReturnRoomList;

		public SuperJoin()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
