/*
 * Connects a text input to a search filter and its data source. Awake builds one
 * SearchInferenceData for each configured block, keyed by target key, and hands the set to the
 * filter. Each input change resets the filter, injects the text under every target key, and
 * refreshes the data source.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI
{
	public class SearchInput : Behavior
	{
		[System.Serializable]
		public struct SearchInputInformation
		{
			public string targetKey;
			public bool caseSensitive;
			public bool addIfDoesNotExist;
		}
		
		new public SearchFilter filterTarget;
		new public DynamicPropertyDataSource dataSource;
		
		public SearchInputInformation[] searchInfoBlocks;

		new public void Awake()
		{
			if (this.filterTarget == null)
			{
				Log.Warning("Disabling behaviour for SearchInput with scene name: " + Application.loadedLevelName + " because filter target is not set.");
				// Disabling the component doesn't stop the rest of Awake, which still builds the
				// search data.
				this.enabled = false;
			}
			
			if (this.dataSource == null)
			{
				Log.Warning("Disabling behaviour for SearchInput with scene name: " + Application.loadedLevelName + " because data source is not set.");
				this.enabled = false;
			}
			#region Build search dictionary
			Dictionary<string, SearchInferenceData> searchData = new Dictionary<string, SearchInferenceData>();
			
			foreach (var targetBlock in searchInfoBlocks)
			{
				SearchInferenceData inference = new SearchInferenceData();
				inference.TargetKey = targetBlock.targetKey;
				inference.CaseSensitive = targetBlock.caseSensitive;
				inference.AddIfDoesnExist = targetBlock.addIfDoesNotExist;
				
				// Dictionary.Add throws on a repeated key, so each block must name a different
				// target key.
				searchData.Add(inference.TargetKey, inference);
			}
			
			if (this.filterTarget != null)
			{
				this.filterTarget.searchData = searchData;
			}
			#endregion
		}

		public void OnInputChanged(string newValue)
		{
			SetSearchFilterValues(newValue, true);
		}

		public void SetSearchFilterValues(string newValue, bool refreshDataSource)
		{
			this.filterTarget.Reset ();
			// Blank or whitespace-only text leaves the filter reset, with nothing injected.
			if (!string.IsNullOrWhiteSpace(newValue))
			{
				foreach (var block in searchInfoBlocks)
				{
					this.filterTarget.Inject(block.targetKey, newValue);
				}
			}
			
			if(refreshDataSource)
			{
				dataSource.refreshData();
			}
		}
	}
}
