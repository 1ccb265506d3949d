/*
 * Tags a crash reporter class with the platform and reporter kind it serves. AllowMultiple lets
 * one class carry several tags, as LogCrashReporter does for three platforms, and Inherited=false
 * keeps subclasses from picking them up.
 */
using System;
using Wellezo.Casino.Platform;

namespace Wellezo.Casino.Tracking
{
	[AttributeUsage(AttributeTargets.All, Inherited=false, AllowMultiple=true)]
	public class CrashReporterAttribute : Attribute
	{
		public const string Label = "Casino";
		public readonly ReporterType reporterType;
		public readonly Platform platform;

		public enum ReporterType {OnlineTracker, DeviceLog}
		public enum Platform {iOS, Android, Editor}

		public CrashReporterAttribute(Platform platform, ReporterType reporterType) {
			this.platform = platform;
			this.reporterType = reporterType;
		}
	}
}
