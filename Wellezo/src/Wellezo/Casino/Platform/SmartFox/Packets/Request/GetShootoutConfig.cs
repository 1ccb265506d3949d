namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'getShootoutConfig' SFX request.
	/// </summary>
	public class GetShootoutConfig : XtRequestBase
	{
		public override string commandKey
		{
			get { return "getShootoutConfig"; }
		}


		public GetShootoutConfig()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
		}
	}
}
