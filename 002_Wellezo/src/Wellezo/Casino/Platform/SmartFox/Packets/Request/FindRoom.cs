namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class FindRoom : XtRequestBase
	{
		public const string GameType = "Tournament";
	
		// Required
		public bool autoJoin;
		public int maxPlayers;
		public long smallBlind;
		public long bigBlind;  
		public long buyIn;  
		public string speed;  
		public long buyInMinimum;
	
		// Optional
		public bool? allowZeroSeats;
		public int? minimumPlayers;
		public long? buyInMaximum;
		public float? maximumBuyInRatio;
		public bool? ignoreChipCount;
		public bool? closeMatch;

		public FindRoom()
		{
		}
		
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
