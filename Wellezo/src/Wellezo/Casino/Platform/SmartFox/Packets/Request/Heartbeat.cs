namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'Heartbeat' xml/json extension request.
	/// </summary>
	public class Heartbeat : XtRequestBase
	{
		public override string commandKey
		{
			get { return "Heartbeat"; }
		}

		public string id;
	
		public Heartbeat()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.PutUtfString("id", this.id);
		}
	}
}
