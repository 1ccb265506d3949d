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
			set {
				
				mLogExceptions = value;
			}
		}

		public bool logErrors {
			set {
				mLogErrors = value;
			}
		}		
		#endregion
	
		#region ICrashReporter Implementation
		public void Init(bool logExceptions, bool logErrors) {
		}
		
		public void SetUserMetaData(string key, string value) {
		}
		
		public void SetUserMetaData(Dictionary<string, string> metaData) {
		}
		
		public void SetUserId(string id) {
		}
		
		public void LogException(Exception e) {
		}
		
		public void FilterUrls(List<string> urls) {
		}
		
		public void LeaveBreadcrumb(string breadcrumb) {
		}
		#endregion
		
		private void HandleLogOutput(string condition, string stackTrace, LogType type) {
		}
	}
}
