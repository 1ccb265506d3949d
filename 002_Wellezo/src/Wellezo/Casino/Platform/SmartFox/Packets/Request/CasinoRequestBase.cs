using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class CasinoRequestBase : RequestBase
	{
		protected const string XtNameCasinoGame = "CasinoGame";

		private SmartFoxDataObject dataObject;

		public CasinoRequestBase()
		{
		}

		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected abstract void PopulateDataObject(SmartFoxDataObject dataObject);

		public override void AppendAsXml(StringBuilder builder)
		{
		}

		private void PopulateDataObject()
		{
		}

		public void RefreshData()
		{
		}
	}
}
