using System.Text;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	public abstract class XtRequestBase : RequestBase
	{
		private SmartFoxDataObject dataObject;

		public XtRequestBase()
		{
		}

		public override string messageType
		{
			get { return "xt"; }
		}

		public override string actionKey
		{
			get { return "xtReq"; }
		}

		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected abstract void PopulateDataObject(SmartFoxDataObject dataObject);

		/// <summary>
		/// The data object, with the command under "commandName", as the body's text.
		/// </summary>
		public override void AppendAsXml(StringBuilder builder)
		{
			if (this.dataObject == null)
			{
				this.PopulateDataObject();
			}
			builder.Append("<![CDATA[").Append(this.dataObject.ToXmlString()).Append("]]>");
		}

		public void RefreshData()
		{
			this.PopulateDataObject();
		}

		/// <summary>
		/// Puts an optional value only when it is set.
		/// </summary>
		protected static void PutOptional(SmartFoxDataObject dataObject, string key, object value)
		{
			if (value != null)
			{
				dataObject.Children[key] = value;
			}
		}

		private void PopulateDataObject()
		{
			this.dataObject = new SmartFoxDataObject();
			this.dataObject.PutUtfString(JsonResponseBase.COMMAND_KEY, this.commandKey);
			this.PopulateDataObject(this.dataObject);
		}
	}
}
