using System;
using System.Collections.Generic;

namespace Wellezo.Core.Util
{
	/// <summary>
	/// The game's logger. Every message goes out through UnityEngine.Debug, at the level its name
	/// says. Channel forms prefix the message with its channel (see LogUtil.ChannelMessage).
	/// </summary>
	public class Log
	{
		/// <summary>
		/// Kinds of exception that the router reports to tracking.
		/// </summary>
		public enum ExceptionType
		{
			Expected,
			ExpectedAssertion,
			Unexpected
		}

		private static readonly HashSet<string> loggedOnce = new HashSet<string>();

		public static void Info(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void Info(string message, Logger.Level level)
		{
			switch (level)
			{
				case Logger.Level.ERROR:
					Error(message);
					break;
				case Logger.Level.WARNING:
					Warning(message);
					break;
				default:
					Info(message);
					break;
			}
		}

		public static void Verbose(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void VerboseFormat(string channel, string format, params object[] args)
		{
			Verbose(LogUtil.ChannelMessage(channel, format, args));
		}

		public static void Debug(string channel, string format, params object[] args)
		{
			UnityEngine.Debug.Log(LogUtil.ChannelMessage(channel, format, args));
		}

		public static void Warning(string message)
		{
			UnityEngine.Debug.LogWarning(message);
		}

		public static void Warning(string channel, string format, params object[] args)
		{
			Warning(LogUtil.ChannelMessage(channel, format, args));
		}

		public static void Error(string message)
		{
			UnityEngine.Debug.LogError(message);
		}

		public static void Error(string channel, string format, params object[] args)
		{
			Error(LogUtil.ChannelMessage(channel, format, args));
		}

		public static void ErrorFormat(string channel, string format, params object[] args)
		{
			Error(channel, format, args);
		}

		/// <summary>
		/// Logs the error the first time this message is seen in the process; later calls are dropped.
		/// </summary>
		public static void ErrorOnce(string message)
		{
			lock (loggedOnce)
			{
				if (!loggedOnce.Add(message))
				{
					return;
				}
			}
			Error(message);
		}

		/// <summary>
		/// Error from a callback: logged, never thrown.
		/// </summary>
		public static void ErrorCB(string message)
		{
			Error(message);
		}

		public static void Exception(System.Exception exception)
		{
			UnityEngine.Debug.LogException(exception);
		}

		/// <summary>
		/// Exception from a callback: logged as an exception, never thrown.
		/// </summary>
		public static void ExceptionCB(string message)
		{
			Exception(new System.Exception(message));
		}

		public static void ThrowException(string message, string title)
		{
			throw new System.Exception(title + ": " + message);
		}

		public static void KillWithStackTrace(string message)
		{
			Error(message + "\n" + Environment.StackTrace);
			throw new InvalidOperationException(message);
		}

		public static void ChannelSuccess(string channel, string message)
		{
			Info(LogUtil.ChannelMessage(channel, message));
		}

		public static void ChannelWarning(string channel, string message)
		{
			Warning(LogUtil.ChannelMessage(channel, message));
		}

		public static void ChannelError(string channel, string message)
		{
			Error(LogUtil.ChannelMessage(channel, message));
		}

		public static void LogMessageTraceMsg(string message)
		{
			Info(message);
		}

		/// <summary>
		/// Logs the message, followed by the values, on the channel of the sender's type.
		/// </summary>
		public static void LogInfo(object sender, string message, params object[] values)
		{
			string text = message;
			foreach (object value in values)
			{
				text += " " + value;
			}
			Info(LogUtil.ChannelMessage(sender.GetType().Name, text));
		}
	}
}
