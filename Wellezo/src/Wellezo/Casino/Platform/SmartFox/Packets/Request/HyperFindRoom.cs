/*
 * Quick room search whose three criteria are all optional; each one left null is omitted, so a
 * request with none set sends only the command.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperFindRoom : XtRequestBase
	{
		public override string commandKey
		{
			get { return "hyperFindRoom"; }
		}

		// Optional
		public int? maxPlayers;
		public long? smallBlind;
		public string speed;
		
		public HyperFindRoom()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			PutOptional(dataObject, "maxPlayers", this.maxPlayers);
			PutOptional(dataObject, "smallBlind", this.smallBlind);
			PutOptional(dataObject, "speed", this.speed);
		}
	}
}
