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
		public bool logExceptions {
			set {
			}
		}
		
		public bool logErrors {
			set {
			}
		}
		
		public bool enabled {
			set {
			}
		}

		public void Init(bool logExceptions, bool logErrors) {
		}

		public void SetUserMetaData(string key, string value) {
		}
		
		public void SetUserMetaData(Dictionary<string,string> metaData) {
		}
		
		public void SetUserId(string id) {
		}
		
		public void LeaveBreadcrumb(string  breadcrumb) {
		}

		public void FilterUrls(List<string> urls) {
		}
		#endregion
	}
}
