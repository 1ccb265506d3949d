/*
 * Seat request: seat number, buy-in and the fast-rolling-reboot flag are always sent, while each
 * remaining table option is sent only when set, so an unset option is absent from the data object.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class Sit : XtRequestBase
	{
		public override string commandKey
		{
			get { return "sit"; }
		}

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

		/// <summary>
		/// Required values go in as typed children even when 0 or false.
		/// </summary>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["seatNumber"] = this.seatNumber;
			dataObject.Children["buyInAmount"] = this.buyInAmount;
			dataObject.Children["isFastRollingReboot"] = this.isFastRollingReboot;
			PutOptional(dataObject, "postToPlay", this.postToPlay);
			PutOptional(dataObject, "rakeEnabled", this.rakeEnabled);
			PutOptional(dataObject, "autoRebuy", this.autoRebuy);
			PutOptional(dataObject, "autoTopOff", this.autoTopOff);
			PutOptional(dataObject, "handStrengthMeterOn", this.handStrengthMeterOn);
			PutOptional(dataObject, "round", this.round);
			PutOptional(dataObject, "smallBlind", this.smallBlind);
			PutOptional(dataObject, "tableChips", this.tableChips);
		}
	}
}
