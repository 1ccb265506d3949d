/*
 * Join request sending the room to join and whether a room list should come back, both always
 * present.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class SuperJoin : XtRequestBase
	{
		public override string commandKey
		{
			get { return "superJoin"; }
		}

		public int roomToJoin;
		public bool shouldReturnRoomList;

		public SuperJoin()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["roomToJoin"] = this.roomToJoin;
			dataObject.Children["shouldReturnRoomList"] = this.shouldReturnRoomList;
		}
	}
}
