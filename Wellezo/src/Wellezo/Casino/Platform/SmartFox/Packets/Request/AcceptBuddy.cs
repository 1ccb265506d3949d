namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'acceptBuddy' SFX request.
	/// </summary>
	public class AcceptBuddy : XtRequestBase
	{
		public override string commandKey
		{
			get { return "acceptBuddy"; }
		}

		public string zid;
		public string name;
	
		public AcceptBuddy()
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
			dataObject.PutUtfString("name", this.name);
		}
	}
}
