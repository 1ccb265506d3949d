namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public class HyperFindJumpRoom : XtRequestBase
	{
		public override string commandKey
		{
			get { return "hyperFindJumpRoom"; }
		}

		public long smallBlind;

		public HyperFindJumpRoom()
		{
		}
		
		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected override void PopulateDataObject(SmartFoxDataObject dataObject)
		{
			dataObject.Children["smallBlind"] = this.smallBlind;
		}
	}
}
