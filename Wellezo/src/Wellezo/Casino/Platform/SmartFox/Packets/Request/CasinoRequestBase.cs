using System.Text;
using System.Threading;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Request
{
	/// <summary>
	/// Requests to the casino game extension; each names its own command under "cmd" in its data object.
	/// </summary>
	public abstract class CasinoRequestBase : RequestBase
	{
		protected const string XtNameCasinoGame = "CasinoGame";

		private static int lastTransactionId;

		private SmartFoxDataObject dataObject;

		public CasinoRequestBase()
		{
		}

		public CasinoRequestBase(int roomId)
		{
			this.roomId = roomId;
		}

		public override string messageType
		{
			get { return "xt"; }
		}

		public override string actionKey
		{
			get { return "xtReq"; }
		}

		public override string commandKey
		{
			get { return XtNameCasinoGame; }
		}

		/// <summary>
		/// A new transaction id on each read.
		/// </summary>
		protected static string NEXT_TID
		{
			get { return Interlocked.Increment(ref lastTransactionId).ToString(); }
		}

		/// <summary>
		/// Fills the supplied data object with data
		/// being stored in this request object.
		/// </summary>
		/// <param name="dataObject"></param>
		protected abstract void PopulateDataObject(SmartFoxDataObject dataObject);

		public override void AppendAsXml(StringBuilder builder)
		{
			if (this.dataObject == null)
			{
				this.PopulateDataObject();
			}
			builder.Append("<![CDATA[").Append(this.dataObject.ToXmlString()).Append("]]>");
		}

		private void PopulateDataObject()
		{
			this.dataObject = new SmartFoxDataObject();
			this.dataObject.PutUtfString(Response.JsonResponseBase.COMMAND_KEY, this.commandKey);
			this.PopulateDataObject(this.dataObject);
		}

		public void RefreshData()
		{
			this.PopulateDataObject();
		}
	}
}
