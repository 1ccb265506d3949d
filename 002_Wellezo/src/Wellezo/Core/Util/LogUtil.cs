namespace Wellezo.Core.Util
{
	public static class LogUtil
	{
		/// <summary>
		/// "[channel] message", the message formatted with the arguments when there are any.
		/// </summary>
		public static string ChannelMessage(string channel, string message, params object[] args)
		{
			if (args != null && args.Length > 0)
			{
				message = string.Format(message, args);
			}
			return "[" + channel + "] " + message;
		}

		public static void LogInfo(this object sender, string message, params object[] values)
		{
			Log.LogInfo(sender, message, values);
		}
	}
}
