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
			get {
				return mLogExceptions;
			}
			set {
				mLogExceptions = value;
				
				foreach(ICrashReporter reporter in crashReporters) {
					reporter.logExceptions = value;
				}
			}
		}

		private bool mLogErrors;
		public bool logErrors {
			get {
				return mLogErrors;
			}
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
			Init(mLogExceptions, mLogErrors);
		}
		public void Init(bool logExceptions, bool logErrors) {
			mLogExceptions = logExceptions;
			mLogErrors = logErrors;
			ResetReporters();
			CasinoApp.Instance.userChanged += OnUserChanged;
			LeaveDebugVersionNumber();
		}

		public void Dispose() {
			if (CasinoApp.Instance != null) {
				CasinoApp.Instance.userChanged -= OnUserChanged;
			}
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.enabled = false;
			}
			crashReporters.Clear();
		}
		#endregion
		
		#region methods
		public void ResetReporters() {
			if (crashReporters != null) {
				foreach(ICrashReporter reporter in crashReporters) {
					reporter.enabled = false;
				}
			}
			crashReporters = new HashSet<ICrashReporter>();
			CrashReporterFactory factory = CasinoApp.Instance.crashReporters;
			if (useDeviceLog) {
				AddReporter(factory.CreateReporter(CrashReporterAttribute.ReporterType.DeviceLog));
			}
			if (useOnlineTracker) {
				AddReporter(factory.CreateReporter(CrashReporterAttribute.ReporterType.OnlineTracker));
			}
		}

		private void AddReporter(ICrashReporter reporter) {
			if (reporter != null && crashReporters.Add(reporter)) {
				reporter.Init(mLogExceptions, mLogErrors);
				reporter.enabled = true;
			}
		}
		#endregion
		
		#region event handlers

		public void OnUserChanged(User oldUser, User newUser) {
			if (oldUser != null) {
				oldUser.loginCompleted -= OnLoginCompleted;
			}
			if (newUser != null) {
				newUser.loginCompleted += OnLoginCompleted;
			}
		}

		public void OnLoginCompleted(User user) {
			SetUserId(user.userData.uid.ToString());
		}
		#endregion
		
		#region ICrashReporter Implementation
		
		public void SetUserMetaData(string key, string value) {
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.SetUserMetaData(key, value);
			}
		}
		
		public void SetUserMetaData(Dictionary<string, string> metaData) {
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.SetUserMetaData(metaData);
			}
		}
		
		public void SetUserId(string id) {
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.SetUserId(id);
			}
		}
		
		public void LeaveBreadcrumb(string breadcrumb) {
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.LeaveBreadcrumb(breadcrumb);
			}
		}
		
		public void FilterUrls(List<string> urls) {
			foreach(ICrashReporter reporter in crashReporters) {
				reporter.FilterUrls(urls);
			}
		}
		
		private void LeaveDebugVersionNumber() {
			LeaveBreadcrumb("version::" + Application.version);
		}
		#endregion = 
	}
}
