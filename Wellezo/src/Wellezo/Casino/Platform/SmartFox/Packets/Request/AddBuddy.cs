namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'addBuddy' SFX request.
	/// </summary>
	public class AddBuddy : XtRequestBase
	{
		public override string commandKey
		{
			get { return "addBuddy"; }
		}

		/// <summary>
		/// Zid.
		/// </summary>
		public string zid;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Platform.SmartFox.Packets.Request.AddBuddy"/> class.
		/// </summary>
		public AddBuddy()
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
