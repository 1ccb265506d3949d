/*
 * Room search request: the required settings always go into the data object, while each nullable
 * setting is added only when it has a value, so the server receives only the options that were
 * chosen.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class FindRoom : XtRequestBase
	{
		public override string commandKey
		{
			get { return "findRoom"; }
		}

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
		
		/// <summary>
		/// Integer and boolean settings go in as typed children, keeping their types; speed alone
		/// is written as a UTF string.
		/// </summary>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["autoJoin"] = this.autoJoin;
			dataObject.Children["maxPlayers"] = this.maxPlayers;
			dataObject.Children["smallBlind"] = this.smallBlind;
			dataObject.Children["bigBlind"] = this.bigBlind;
			dataObject.Children["buyIn"] = this.buyIn;
			dataObject.PutUtfString("speed", this.speed);
			dataObject.Children["buyInMinimum"] = this.buyInMinimum;
			PutOptional(dataObject, "allowZeroSeats", this.allowZeroSeats);
			PutOptional(dataObject, "minimumPlayers", this.minimumPlayers);
			PutOptional(dataObject, "buyInMaximum", this.buyInMaximum);
			PutOptional(dataObject, "maximumBuyInRatio", this.maximumBuyInRatio);
			PutOptional(dataObject, "ignoreChipCount", this.ignoreChipCount);
			PutOptional(dataObject, "closeMatch", this.closeMatch);
		}
	}
}
