namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'ignoreBuddy' SFX request.
	/// </summary>
	public class IgnoreBuddy : XtRequestBase
	{
		public override string commandKey
		{
			get { return "ignoreBuddy"; }
		}

		/// <summary>
		/// Zid.
		/// </summary>
		public string zid;
	
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Platform.SmartFox.Packets.Request.IgnoreBuddy"/> class.
		/// </summary>
		public IgnoreBuddy()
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
