namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class CasinoJoinRoom : CasinoRequestBase
	{
		private string toRoomId;
	
		/// <summary>
		/// Initializes a new instance of the 
		///  <see cref="Wellezo.Casino.Platform.SmartFox.Packets.Request.CasinoJoinRoom"/> class
		/// </summary>
		/// <param name="toRoomId">To room identifier.</param>
		public CasinoJoinRoom(int toRoomId)
		{
			this.toRoomId = toRoomId.ToString();
		}
		
		/// <summary>
		/// Fills the supplied data object with data being 
		/// stored in this request object.
		/// </summary>
		/// <param name="dataObject">Data object.</param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("cmd", Response.CasinoJoinRoom.Command);
			dataObject.PutUtfString("toRoomId", this.toRoomId);
		}
	}
}
