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
		}
		
		protected override void AddClass(Type systemType, CrashReporterAttribute crashReporterAttribute) {
		}
		
		private void RegisterCrashReporter(CrashReporterAttribute.ReporterType reporterType, Type systemType) {
		}
	}
}
