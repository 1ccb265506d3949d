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

		/// <summary>
		/// Logs the parts as an error on the channel of the sender's type.
		/// </summary>
		public static void CtxError(this object sender, params object[] parts)
		{
			Log.ChannelError(sender.GetType().Name, string.Concat(parts));
		}
	}
}
