namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class TipTheDealer : XtRequestBase
	{
		public long amount;
		public int seatNumber;

		public TipTheDealer()
		{
		}

		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
