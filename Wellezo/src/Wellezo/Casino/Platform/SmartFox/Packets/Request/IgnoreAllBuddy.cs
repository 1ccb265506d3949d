namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// This request implements the 'ignoreAllBuddy' SFX request.
	/// </summary>
	public class IgnoreAllBuddy : XtRequestBase
	{
		public override string commandKey
		{
			get { return "ignoreAllBuddy"; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Platform.SmartFox.Packets.Request.IgnoreAllBuddy"/> class.
		/// </summary>
		public IgnoreAllBuddy()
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
