namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'shootoutUserState' SFX request.
	/// </summary>
	public class GetShootoutUserState : XtRequestBase
	{
		public override string commandKey
		{
			get { return "shootoutUserState"; }
		}


		public GetShootoutUserState()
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
