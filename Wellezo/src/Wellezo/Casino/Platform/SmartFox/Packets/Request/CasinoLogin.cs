namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class CasinoLogin : Login
	{
		public CasinoLogin() : base()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data 
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject">Data object.</param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			base.PopulateDataObject(dataObject);
			this.AddCommand(dataObject);
		}
		
		private void AddCommand(SmartFoxDataObject smartFoxData)
		{
			smartFoxData.PutUtfString("cmd", Response.CasinoZoneLogin.Command);
		}
	}
}
