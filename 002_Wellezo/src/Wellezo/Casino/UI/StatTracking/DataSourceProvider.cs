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
	}
}
