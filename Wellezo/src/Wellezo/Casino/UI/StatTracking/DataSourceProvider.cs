using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.UI.StatTracking
{
	/// <summary>
	/// Tracking with data source.
	/// TrackingWithDataSource calls will have their inputs fetch the values
	/// from the DataSourceProvider
	/// New trackinng data sources can be derived
	/// </summary>
	public abstract class DataSourceProvider : Behavior
	{
		public abstract string GetValueAsString(string propertyName);

		/// <summary>
		/// The value of the source's public property or field of that name as a string; empty when it has none.
		/// </summary>
		protected static string GetMemberValueAsString(object source, string propertyName)
		{
			System.Reflection.PropertyInfo property = source.GetType().GetProperty(propertyName);
			System.Reflection.FieldInfo field = property == null ? source.GetType().GetField(propertyName) : null;
			object value = property != null ? property.GetValue(source, null) : (field != null ? field.GetValue(source) : null);
			return value != null ? value.ToString() : string.Empty;
		}

		/// <summary>
		/// Logs the reason a value is missing the first time it happens, counting it in the given log.
		/// </summary>
		protected static string LogMissing(System.Collections.Generic.Dictionary<string, int> log, string reason)
		{
			int count;
			log.TryGetValue(reason, out count);
			if (count == 0)
			{
				Wellezo.Core.Util.Log.Warning(reason);
			}
			log[reason] = count + 1;
			return string.Empty;
		}
	}
}
