using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class DynamicDataPopup : Popup
	{
		// Our data to pass to the children
		private Dictionary<string, object> popupData = new Dictionary<string, object>();
		
		private bool hasDataChanged;
		
		// Add a flag (a key with no value of its own) to the popup
		public void Add(string key)
		{
			Add(key, true);
		}

		// Add a piece of data to the popup
		public void Add(string key, object value)
		{
			Add(key, value, true);
		}

		public void Add(string key, object value, bool overwriteExisting)
		{
			if (!popupData.ContainsKey(key))
			{
				popupData.Add(key, value);
				hasDataChanged = true;
			}
			else if (overwriteExisting && popupData[key] != value)
			{
				// Already there and previous value is different than this value
				popupData[key] = value;
				hasDataChanged = true;
			}
		}
		
		// Remove a piece of data from the popup
		public void Remove(string key)
		{
			if (popupData.Remove(key))
			{
				hasDataChanged = true;
			}
		}
		
		// Remove everything - effectively a clear but is a bit more verbose than a .Clear() call
		public void RemoveAll()
		{
			popupData = new Dictionary<string, object>();
			hasDataChanged = true;
		}

		// Broadcast popup data
		public void BroadcastData()
		{
			BroadcastData(false);
		}

		public void BroadcastData(bool onlyIfChanged)
		{
			if (onlyIfChanged && !hasDataChanged)
				return;
			
			Broadcast(popupData);
			hasDataChanged = false;
		}

		// Do both in one - useful if the response handler uses the data as well in a helpful way
		public void BroadcastDataAndRemoveAll()
		{
			BroadcastDataAndRemoveAll(false);
		}

		public void BroadcastDataAndRemoveAll(bool onlyIfChanged)
		{
			BroadcastData(onlyIfChanged);
			RemoveAll();
		}
	}
}
