namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
    /// <summary>
    /// This request implements the 'buyGift' SFX request.
    /// </summary>
	public class BuyGift : XtRequestBase
	{
		public override string commandKey
		{
			get { return "buyGift"; }
		}

		public string categoryId ;
		public string giftId;
		public string toZid;
		public string name;
	
		public BuyGift()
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
			dataObject.PutUtfString("toZid", this.toZid);
			dataObject.PutUtfString("name", this.name);
		}
	}
}
