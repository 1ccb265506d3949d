/*
 * Sends one sampled hierarchy stat call to StatsManager when the component is enabled, started or
 * clicked, as trackMode selects. Each of the eight StatTrackItem slots holds either a literal
 * value or, when getFromDataSource is set, a name that is passed to the provider's
 * GetValueAsString, whose string result is sent instead. Values are looked up only when the
 * dataSource field is assigned. RequireComponent only ensures that a provider is attached to the
 * object; it does not fill that field.
 */
using UnityEngine;
using System;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.Tracking;

namespace Wellezo.Casino.UI.StatTracking
{
	/// <summary>
	/// Behavior that calls the new TrackingWithDataSource StatTracker calls
	/// </summary>
	[RequireComponent(typeof(DataSourceProvider))]
	public class TrackingWithDataSource : Behavior
	{
		/// <summary>
		/// StatTrackingItem used for managing the track call parameters
		/// </summary>
		[System.Serializable]
		public class StatTrackItem
		{
			/// <summary>
			/// The value.
			/// </summary>
			public string value;
			/// <summary>
			/// Indicator if value is set via datasource
			/// </summary>
			public bool getFromDataSource;
			/// <summary>
			/// The dataSource Override
			/// </summary>
			public DataSourceProvider dataSourceOverride;
		}

		public enum TrackMode
		{
			OnEnable,
			OnClick,
			OnStart
		}

		/// <summary>
		/// Chooses the single lifecycle moment that sends the call, and the other handlers return
		/// without tracking. OnEnable runs again each time the object is re-enabled, so that mode
		/// can send more than once.
		/// </summary>
		public TrackMode trackMode = TrackMode.OnEnable;
		public DataSourceProvider dataSource;

		public StatTrackItem counter;
		public StatTrackItem value;
		public StatTrackItem kingdom;
		public StatTrackItem phylum;
		public StatTrackItem classValue;
		public StatTrackItem family;
		public StatTrackItem genus;
		public StatTrackItem milestone;

		/// <summary>
		/// Passed unchanged to LogHierarchyWithSampling, which decides how sampling works.
		/// </summary>
		public int sampleDenominator = 100;

		void Awake()
		{
		}

		void OnEnable()
		{
			if(trackMode == TrackMode.OnEnable)
			{
				SendTrackCall();
			}
		}

		void Start () {

			if(trackMode == TrackMode.OnStart)
			{
				SendTrackCall();
			}
		}

		/// <summary>
		/// Runs only when something sends an OnClick message or call to this object, because
		/// Unity's lifecycle does not call it.
		/// </summary>
		void OnClick()
		{
			if(trackMode == TrackMode.OnClick)
			{
				SendTrackCall();
			}
		}

		void SendTrackCall()
		{
			// The literal values are the defaults, and they are sent as they are when no
			// dataSource is assigned.
			string counterVal = counter.value;
			string valueVal = value.value;
			string kingdomVal = kingdom.value;
			string phylumVal = phylum.value;
			string classVal = classValue.value;
			string familyVal = family.value;
			string genusVal = genus.value;
			string milestoneVal = milestone.value;

			if(dataSource != null)
			{
				// With getFromDataSource set, the item's value is treated as a name to look up
				// rather than as the value to send. For example, if counter.value is Level,
				// counterVal becomes the provider's string for Level.
				counterVal = counter.getFromDataSource?   dataSource.GetValueAsString(counter.value):          counter.value;
				valueVal = value.getFromDataSource?       dataSource.GetValueAsString(value.value):            value.value;
				kingdomVal = kingdom.getFromDataSource?   dataSource.GetValueAsString(kingdom.value):          kingdom.value;
				phylumVal = phylum.getFromDataSource?     dataSource.GetValueAsString(phylum.value):           phylum.value;
				classVal = classValue.getFromDataSource ? dataSource.GetValueAsString(classValue.value):  classValue.value;
				familyVal = family.getFromDataSource?     dataSource.GetValueAsString(family.value):           family.value;
				genusVal = genus.getFromDataSource?       dataSource.GetValueAsString(genus.value):            genus.value;
				milestoneVal = milestone.getFromDataSource? dataSource.GetValueAsString(milestone.value):      milestone.value;
			}

			// All eight strings go out in one call, in the fixed order counter, value, kingdom,
			// phylum, class, family, genus, milestone.
			StatsManager.Instance.LogHierarchyWithSampling(
				counterVal,       valueVal,        kingdomVal,        phylumVal,
				classVal,    familyVal,        genusVal,         milestoneVal, 
				sampleDenominator);
		}
	}
}
