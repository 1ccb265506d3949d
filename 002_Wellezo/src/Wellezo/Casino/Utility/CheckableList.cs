using System.Collections;
using System.Collections.Generic;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Utility
{
	public class CheckableList
	{
		private const string LogChannel = "CheckableList";
		private IList<object> entries;
		
		public CheckableList() {}
	
		public CheckableList(IList<object> data)
		{
			Init(data);
		}
	
		public void Init(IList<object> data)
		{
			entries = data;
		}
		#region Private Utilities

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
