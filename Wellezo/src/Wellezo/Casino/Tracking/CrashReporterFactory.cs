/*
 * Registry of crash reporter classes built on ClassRegistry, with ICrashReporter as the class type
 * and CrashReporterAttribute as the tag it reads.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform;

namespace Wellezo.Casino.Tracking {
	public class CrashReporterFactory : ClassRegistry<ICrashReporter, CrashReporterAttribute> {
		/// <summary>
		/// Keyed by reporter kind alone, so the table holds at most one type per kind, whatever the
		/// platform.
		/// </summary>
		private Dictionary<CrashReporterAttribute.ReporterType, Type> crashReporters;
		
		protected override void Init() {
			crashReporters = new Dictionary<CrashReporterAttribute.ReporterType, Type>();
		}
		
		/// <summary>
		/// Registers the class for its kind when its tag names the platform this runs on.
		/// </summary>
		protected override void AddClass(Type systemType, CrashReporterAttribute crashReporterAttribute) {
			if (crashReporterAttribute.platform == CurrentPlatform()) {
				RegisterCrashReporter(crashReporterAttribute.reporterType, systemType);
			}
		}
		
		private void RegisterCrashReporter(CrashReporterAttribute.ReporterType reporterType, Type systemType) {
			crashReporters[reporterType] = systemType;
		}

		/// <summary>
		/// A new reporter of the kind registered for this platform, or null when there is none.
		/// </summary>
		public ICrashReporter CreateReporter(CrashReporterAttribute.ReporterType reporterType) {
			Type systemType;
			if (crashReporters == null || !crashReporters.TryGetValue(reporterType, out systemType)) {
				return null;
			}
			return (ICrashReporter)Activator.CreateInstance(systemType);
		}

		private static CrashReporterAttribute.Platform CurrentPlatform() {
			switch (UnityEngine.Application.platform) {
			case UnityEngine.RuntimePlatform.IPhonePlayer:
				return CrashReporterAttribute.Platform.iOS;
			case UnityEngine.RuntimePlatform.Android:
				return CrashReporterAttribute.Platform.Android;
			default:
				return CrashReporterAttribute.Platform.Editor;
			}
		}
	}
}
