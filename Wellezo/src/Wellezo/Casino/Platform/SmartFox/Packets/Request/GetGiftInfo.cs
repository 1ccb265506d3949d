namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
    /// <summary>
    /// This request implements the 'getGiftInfo' SFX request.
    /// </summary>
	public class GetGiftInfo : XtRequestBase
	{
		public override string commandKey
		{
			get { return "getGiftInfo"; }
		}

		public int GiftId;
	
		public GetGiftInfo()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["giftId"] = this.GiftId;
		}
	}
}
