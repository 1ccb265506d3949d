/*
 * Device-log crash reporter registered for iOS, the editor and Android. Enabling it registers
 * HandleLogOutput with Unity's Application.RegisterLogCallback, so the method receives each log
 * message with its stack trace and LogType; disabling it registers null, which removes the
 * callback. The logExceptions and logErrors setters only store flags in private fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Wellezo.Casino.Tracking {
	[CrashReporter(CrashReporterAttribute.Platform.iOS, CrashReporterAttribute.ReporterType.DeviceLog)]
	[CrashReporter(CrashReporterAttribute.Platform.Editor, CrashReporterAttribute.ReporterType.DeviceLog)]
	[CrashReporter(CrashReporterAttribute.Platform.Android, CrashReporterAttribute.ReporterType.DeviceLog)]
	public class LogCrashReporter : ICrashReporter {
		#region properties
		private bool mLogExceptions;
		private bool mLogErrors;
		private bool initialized = false;

		/// <summary>
		/// RegisterLogCallback holds a single callback. Enabling therefore replaces any other
		/// callback set the same way, and disabling clears the callback even if another component
		/// registered it later.
		/// </summary>
		public bool enabled {
			set {
				if (value == true) {
					Application.RegisterLogCallback(HandleLogOutput);
				} else {
					Application.RegisterLogCallback(null);
				}
			}
		}

		public bool logExceptions {
			get {
				return mLogExceptions;
			}
			set {
				
				mLogExceptions = value;
			}
		}

		public bool logErrors {
			get {
				return mLogErrors;
			}
			set {
				mLogErrors = value;
			}
		}		
		#endregion
	
		#region ICrashReporter Implementation
		public void Init(bool logExceptions, bool logErrors) {
			mLogExceptions = logExceptions;
			mLogErrors = logErrors;
			initialized = true;
		}
		
		public void SetUserMetaData(string key, string value) {
			Console.WriteLine("CrashReporter meta " + key + "=" + value);
		}
		
		public void SetUserMetaData(Dictionary<string, string> metaData) {
			foreach (KeyValuePair<string, string> pair in metaData) {
				SetUserMetaData(pair.Key, pair.Value);
			}
		}
		
		public void SetUserId(string id) {
			Console.WriteLine("CrashReporter user " + id);
		}
		
		public void LogException(Exception e) {
			Console.WriteLine("CrashReporter exception " + e);
		}
		
		public void FilterUrls(List<string> urls) {
		}
		
		public void LeaveBreadcrumb(string breadcrumb) {
			Console.WriteLine("CrashReporter breadcrumb " + breadcrumb);
		}
		#endregion
		
		/// <summary>
		/// Writes exceptions and errors to the device log as the flags ask; it writes with Console,
		/// not Debug, so that it does not feed its own callback.
		/// </summary>
		private void HandleLogOutput(string condition, string stackTrace, LogType type) {
			if (!initialized) {
				return;
			}
			if ((type == LogType.Exception && mLogExceptions) || ((type == LogType.Error || type == LogType.Assert) && mLogErrors)) {
				Console.WriteLine("CrashReporter " + type + ": " + condition + "\n" + stackTrace);
			}
		}
	}
}
