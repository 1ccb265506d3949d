namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
    /// <summary>
    /// This request implements the 'buyMultiGift' SFX request.
    /// </summary>
    public class BuyMultiGift : XtRequestBase
	{
		public override string commandKey
		{
			get { return "buyMultiGift"; }
		}

		public string categoryId;
		public string giftId;
		public string toZids;
		public string name;
	
		public BuyMultiGift()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("categoryId", this.categoryId);
			dataObject.PutUtfString("giftId", this.giftId);
			dataObject.PutUtfString("toZids", this.toZids);
			dataObject.PutUtfString("name", this.name);
		}
	}
}
