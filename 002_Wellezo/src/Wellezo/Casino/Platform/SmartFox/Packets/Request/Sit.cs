namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Sit : XtRequestBase
	{
		public int seatNumber;
		public long buyInAmount;
		public bool isFastRollingReboot;

		public bool? postToPlay;
		public bool? rakeEnabled;
		public bool? autoRebuy;
		public bool? autoTopOff;
		public bool? handStrengthMeterOn;
		public int? round;
		public long? smallBlind;
		public long? tableChips;

		public Sit()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
