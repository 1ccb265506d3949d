/*
 * Composite crash reporter: it implements ICrashReporter itself and holds a set of concrete
 * reporters. Its write-only logExceptions, logErrors and enabled properties forward each new value
 * to every reporter in that set. Because the set is a HashSet, one reporter instance receives each
 * setting once even if it was added twice.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Wellezo.Casino.Auth;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking {
	public class CrashReporter : Singleton<CrashReporter>, IDisposable, ICrashReporter {
		public bool useDeviceLog;
		public bool useOnlineTracker;
		public static string Channel = null;
		
		private HashSet<ICrashReporter> crashReporters;
		
		#region properties
		private bool mLogExceptions;
		/// <summary>
		/// The value is also kept in mLogExceptions; reporters added to the set afterwards do not
		/// receive it through this setter.
		/// </summary>
		public bool logExceptions {
			set {
				mLogExceptions = value;
				
				foreach(ICrashReporter reporter in crashReporters) {
					reporter.logExceptions = value;
				}
			}
		}

		private bool mLogErrors;
		public bool logErrors {
			set {
				mLogErrors = value;
				
				foreach(ICrashReporter reporter in crashReporters) {
					reporter.logErrors = value;
				}
			}
		}

		/// <summary>
		/// Unlike the log flags, enabled is only forwarded and not stored here.
		/// </summary>
		public bool enabled {
			set {
				foreach(ICrashReporter reporter in crashReporters) {
					reporter.enabled = value;
				}
			}
		}
		#endregion
		#region Callbacks
		public void Init() {
		}
		public void Init(bool logExceptions, bool logErrors) {
		}

		public void Dispose() {
		}
		#endregion
		
		#region methods
		public void ResetReporters() {
		}
		#endregion
		
		#region event handlers

		public void OnUserChanged(User oldUser, User newUser) {
		}

		public void OnLoginCompleted(User user) {
		}
		#endregion
		
		#region ICrashReporter Implementation
		
		public void SetUserMetaData(string key, string value) {
		}
		
		public void SetUserMetaData(Dictionary<string, string> metaData) {
		}
		
		public void SetUserId(string id) {
		}
		
		public void LeaveBreadcrumb(string breadcrumb) {
		}
		
		public void FilterUrls(List<string> urls) {
		}
		
		private void LeaveDebugVersionNumber() {
		}
		#endregion = 
	}
}
