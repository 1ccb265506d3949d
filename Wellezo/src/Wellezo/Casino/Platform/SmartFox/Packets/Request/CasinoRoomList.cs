namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class CasinoRoomList : CasinoRequestBase
	{
		public string gameType;
		
		public CasinoRoomList()
		{
		}

		public CasinoRoomList(int roomId, string gameType) : base(roomId)
		{
			this.gameType = gameType;
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("cmd", Response.CasinoRoomList.Command);
			dataObject.PutUtfString("gameType", this.gameType);
		}
	}
}
