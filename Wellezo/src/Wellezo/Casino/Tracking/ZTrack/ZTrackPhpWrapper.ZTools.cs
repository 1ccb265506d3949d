using System.Collections.Generic;
using Unity.ZTools.Analytics;
using Taxonomy = Wellezo.Poker.Analytics;

namespace Wellezo.Casino.Tracking.ZTrack
{
	/// <summary>
	/// The calls of the views written against the ZTools game logger: the taxonomy's names in lower case, the order
	/// as the class.
	/// </summary>
	public partial class ZTrackPhpWrapper
	{
		public void LogZTrackCall(ZTrackCall call)
		{
			this.AppendCounter(call.counter, call.zid, Lower(call.kingdom), Lower(call.phylum), Lower(call.order), call.family, call.genus);
		}

		/// <summary>
		/// Counts one event with its data, sent as JSON beside the taxonomy.
		/// </summary>
		public void LogEvent(Taxonomy.Kingdom kingdom, Taxonomy.Phylum phylum, string genus, Taxonomy.Family family, Taxonomy.Order order,
			string counter, string inputValue, Dictionary<string, string> data)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			trackingData.Add(Counter, GetStringOrDefault(counter, DefaultCounter));
			trackingData.Add(Count, 1);
			trackingData.Add(Value, GetStringOrDefault(inputValue, DefaultValue));
			trackingData.Add(Kingdom, Lower(kingdom));
			trackingData.Add(Phylum, Lower(phylum));
			trackingData.Add(Class, Lower(order));
			trackingData.Add(Family, Lower(family));
			trackingData.Add(Genus, genus);
			trackingData.Add(Data, LitJson.JsonMapper.ToJson(data));
			trackingData.Add(Timestamp, GetTimeStamp());
			this.DispatchZTrackData(trackingData);
		}

		private static string Lower(object name)
		{
			return name.ToString().ToLower();
		}
	}
}
