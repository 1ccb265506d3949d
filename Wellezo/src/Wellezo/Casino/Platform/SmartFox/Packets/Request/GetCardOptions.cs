namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'getCardOptions' SFX request.
	/// </summary>
	public class GetCardOptions : XtRequestBase
	{
		public override string commandKey
		{
			get { return "getCardOptions"; }
		}

		public string zid;
	
		public GetCardOptions()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("zid", this.zid);
		}
	}
}
