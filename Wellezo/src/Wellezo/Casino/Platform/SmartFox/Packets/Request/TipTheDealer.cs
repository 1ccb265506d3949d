/*
 * Tip request sending the tip amount and the tipping seat number, both always present in the data
 * object.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class TipTheDealer : XtRequestBase
	{
		public override string commandKey
		{
			get { return "tipTheDealer"; }
		}

		public long amount;
		public int seatNumber;

		public TipTheDealer()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["amount"] = this.amount;
			dataObject.Children["seatNumber"] = this.seatNumber;
		}
	}
}
