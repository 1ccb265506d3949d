namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
    /// <summary>
    /// This request implements the 'getGiftPrices' SFX request.
    /// </summary>
    public class GetGiftPrices : XtRequestBase
	{
		public override string commandKey
		{
			get { return "getGiftPrices"; }
		}

		public int categoryId;
		public string toZid;
		public string name;
	
		public GetGiftPrices()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["categoryId"] = this.categoryId;
			dataObject.PutUtfString("toZid", this.toZid);
			dataObject.PutUtfString("name", this.name);
		}
	}
}
