/*
 * Join request whose fields are all optional; each is written to the data object only when set, so
 * a caller can send just a room, just a friend, or any mix of them.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperJoin : XtRequestBase
	{
		public override string commandKey
		{
			get { return "hyperJoin"; }
		}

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
			PutOptional(dataObject, "room", this.room);
			PutOptional(dataObject, "pass", this.pass);
			PutOptional(dataObject, "roomType", this.roomType);
			PutOptional(dataObject, "timestamp", this.timestamp);
			PutOptional(dataObject, "server", this.server);
			PutOptional(dataObject, "friend", this.friend);
		}
	}
}
