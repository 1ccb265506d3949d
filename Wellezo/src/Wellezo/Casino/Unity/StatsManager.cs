using System.Collections.Generic;
using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Stat calls of the screens, counted through the ZTrack tracker.
	/// </summary>
	public class StatsManager : Singleton<StatsManager>
	{
		private const string DefaultValue = "1";

		/// <summary>
		/// Counts one event; details, when given, travel as its milestone (JSON).
		/// </summary>
		public void LogCount(string counterName, string kingdom = null, string value = null, string phylum = null, string klass = null, string family = null, string genus = null, Dictionary<string, string> details = null)
		{
			ZTrackPhpWrapper.Instance.AppendCounter(counterName, string.IsNullOrEmpty(value) ? DefaultValue : value, kingdom, phylum, klass, family, genus, (details == null) ? null : LitJson.JsonMapper.ToJson(details));
		}

		/// <summary>
		/// Counts one event of the given phylum.
		/// </summary>
		public void LogPhylum(string counterName, string kingdom, string klass, string family, string phylum)
		{
			this.LogCount(counterName, kingdom, null, phylum, klass, family);
		}

		/// <summary>
		/// Counts one in sampleDenominator of the events, each sent with its sample rate.
		/// </summary>
		public void LogHierarchyWithSampling(string counterName, string value, string kingdom, string phylum, string klass, string family, string genus, string milestone, int sampleDenominator)
		{
			if (sampleDenominator > 1 && UnityEngine.Random.Range(0, sampleDenominator) != 0)
			{
				return;
			}
			ZTrackPhpWrapper.Instance.AppendCounterSample(counterName, value ?? DefaultValue, kingdom, phylum, klass, family, genus, string.IsNullOrEmpty(milestone) ? null : milestone, null, sampleDenominator);
		}
	}
}
