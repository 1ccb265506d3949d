/*
 * iOS online-tracker implementation of ICrashReporter in the Crittercism namespace. Its attribute
 * registers it only for the iOS platform and the OnlineTracker kind, so other platforms get no
 * online tracker from this class.
 */
using System.Collections.Generic;

using Wellezo.Casino.Tracking.Crittercism;

namespace Wellezo.Casino.Tracking.Crittercism {
	[CrashReporter(CrashReporterAttribute.Platform.iOS, CrashReporterAttribute.ReporterType.OnlineTracker)]
	public class IosCrashReporter : ICrashReporter {
		public const string Channel = "IosCrashReporter";
		#region ICrashReporter Implementation
		private bool mLogExceptions;
		private bool mLogErrors;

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
		
		/// <summary>
		/// Write-only: the value is inverted before it reaches Crittercism, so enabling clears the
		/// opt-out status and disabling sets it.
		/// </summary>
		public bool enabled {
			set {
				global::Crittercism.SetOptOutStatus(!value);
			}
		}

		/// <summary>
		/// CrashReporter.AddReporter calls this before setting enabled to true, so the SDK is
		/// initialised before its opt-out status is first set.
		/// </summary>
		public void Init(bool logExceptions, bool logErrors) {
			mLogExceptions = logExceptions;
			mLogErrors = logErrors;
			global::Crittercism.Init();
		}

		public void SetUserMetaData(string key, string value) {
			global::Crittercism.SetValue(key, value);
		}
		
		/// <summary>
		/// Each pair goes through the single-key overload, giving one SetValue call per pair; an
		/// empty dictionary sends nothing.
		/// </summary>
		public void SetUserMetaData(Dictionary<string,string> metaData) {
			foreach (KeyValuePair<string, string> pair in metaData) {
				SetUserMetaData(pair.Key, pair.Value);
			}
		}
		
		public void SetUserId(string id) {
			global::Crittercism.SetUsername(id);
		}
		
		public void LeaveBreadcrumb(string  breadcrumb) {
			global::Crittercism.LeaveBreadcrumb(breadcrumb);
		}

		/// <summary>
		/// Adds one filter per URL, in list order; an empty list adds none.
		/// </summary>
		public void FilterUrls(List<string> urls) {
			foreach (string url in urls) {
				global::Crittercism.AddFilter(url);
			}
		}
		#endregion
	}
}
