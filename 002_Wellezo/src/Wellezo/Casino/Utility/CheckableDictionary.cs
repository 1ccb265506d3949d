using System.Collections.Generic;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// The constructor is exposed for unit tests but discouraged for general use. You should be
	/// calling static methods off of CheckableDictionary to get your object. See CheckableDictionary
	/// for more details.
	/// </summary>
	public class CheckableDictionary
	{
		private const string LogChannel = "CheckableDictionary";
		protected Dictionary<string, object> data;
		
		public CheckableDictionary() {}
		
		public CheckableDictionary(Dictionary<string, object> data)
		{
			Init(data);
		}
	
		public virtual void Init(Dictionary<string, object> data)
		{
			this.data = data;
		}
		#region Private members

		private void Warn(string message, params object[] args)
		{
			Log.Warning(LogUtil.ChannelMessage(LogChannel, message, args));
		}
	
		private void Fail(string message, params object[] args)
		{
			Log.ExceptionCB(LogUtil.ChannelMessage(LogChannel, message, args));
		}
		#endregion
	}
}
