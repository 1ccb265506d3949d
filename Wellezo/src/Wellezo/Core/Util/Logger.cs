namespace Wellezo.Core.Util
{
	/// <summary>
	/// Channel form of the logger used by the network and feature code; writes through Log.
	/// </summary>
	public static class Logger
	{
		public enum Level
		{
			LOG,
			WARNING,
			ERROR
		}

		public const string DefaultChannel = "Default";

		/// <summary>
		/// Named channels of this logger.
		/// </summary>
		public static class Channels
		{
			public static readonly ChannelLogger SlotsMachineInfo = new ChannelLogger("SlotsMachineInfo");
		}

		private static readonly System.Collections.Generic.HashSet<string> disabledChannels = new System.Collections.Generic.HashSet<string>();

		/// <summary>
		/// Every channel logs until it is switched off (the console's log command).
		/// </summary>
		public static bool IsChannelEnabled(string channel, Level level)
		{
			lock (disabledChannels)
			{
				return !disabledChannels.Contains(channel);
			}
		}

		public static void SetChannelEnabled(string channel, bool enabled)
		{
			lock (disabledChannels)
			{
				if (enabled)
				{
					disabledChannels.Remove(channel);
				}
				else
				{
					disabledChannels.Add(channel);
				}
			}
		}

		public static string Format(params object[] parts)
		{
			return string.Concat(parts);
		}

		public static void Log(string channel, params object[] parts)
		{
			if (IsChannelEnabled(channel, Level.LOG))
			{
				Wellezo.Core.Util.Log.Info(LogUtil.ChannelMessage(channel, Format(parts)));
			}
		}

		public static void Log(string prefix, string channel, Level level, params object[] parts)
		{
			if (IsChannelEnabled(channel, level))
			{
				Wellezo.Core.Util.Log.Info(LogUtil.ChannelMessage(channel, prefix + Format(parts)), level);
			}
		}

		public static void LogError(string channel, params object[] parts)
		{
			Wellezo.Core.Util.Log.Error(LogUtil.ChannelMessage(channel, Format(parts)));
		}

		public static void DebugAssert(bool condition, string message)
		{
			if (!condition)
			{
				Wellezo.Core.Util.Log.Error(message);
			}
		}
	}

	/// <summary>
	/// Named channels of the logger.
	/// </summary>
	public static class Loggers
	{
		public static readonly ChannelLogger Behavior = new ChannelLogger("Behavior");
	}

	public class ChannelLogger
	{
		private readonly string channel;

		public ChannelLogger(string channel)
		{
			this.channel = channel;
		}

		public void Log(string message)
		{
			Wellezo.Core.Util.Log.Info(LogUtil.ChannelMessage(this.channel, message));
		}

		public void Debug(string message)
		{
			Wellezo.Core.Util.Log.Debug(this.channel, message);
		}

		public void Warning(string message)
		{
			Wellezo.Core.Util.Log.Warning(this.channel, message);
		}

		public void ErrorIf(bool condition, string message)
		{
			if (condition)
			{
				Wellezo.Core.Util.Log.Error(this.channel, message);
			}
		}
	}

	/// <summary>
	/// The slots code's name for the logger.
	/// </summary>
	public static class S3Debug
	{
		public static void Log(string message)
		{
			Wellezo.Core.Util.Log.Info(message);
		}

		public static void LogWarning(string message)
		{
			Wellezo.Core.Util.Log.Warning(message);
		}

		public static void LogError(string message)
		{
			Wellezo.Core.Util.Log.Error(message);
		}

		/// <summary>
		/// Logs the message as an error when the condition is false, then runs the failure action.
		/// </summary>
		public static void Assert(bool condition, string message, System.Action onFailure)
		{
			if (!condition)
			{
				Wellezo.Core.Util.Log.Error(message);
				onFailure();
			}
		}
	}

	public static class ErrorTracker
	{
		public static void DoNothing()
		{
		}
	}
}

namespace Wellezo.Core.Util
{
	/// <summary>
	/// Channels that log calls filter on.
	/// </summary>
	public static class LogFilter
	{
		public const string Events = "Events";
	}
}
