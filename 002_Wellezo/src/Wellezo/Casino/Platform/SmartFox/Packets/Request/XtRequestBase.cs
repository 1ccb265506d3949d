using System.Text;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class XtRequestBase : RequestBase
	{
		private SmartFoxDataObject dataObject;

		public XtRequestBase()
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

		public void RefreshData()
		{
		}

		private void PopulateDataObject()
		{
		}
	}
}
