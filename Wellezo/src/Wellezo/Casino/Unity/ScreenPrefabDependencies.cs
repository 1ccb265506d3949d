/*
 * Replaces the marked children of this object with instances of the prefabs their PrefabMarkers
 * name, loaded from Resources, and then runs one callback. For each child, LoadPrefabs
 * instantiates the prefab at the position taken from InstantiatePrefabExtras and parents it here.
 * It then destroys the marker object and names the instance after the prefab.
 * RegisterPrefabMarkerComponents logs each child and removes the names of unmarked children from
 * prefabNames.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Wellezo;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity
{
	public class ScreenPrefabDependencies : Behavior
	{
		[SerializeField]
		List<string> prefabNames;
		int loadedPrefabCount = 0;
		int totalPrefabCount = 0;
		
		#region OnPrefabsLoaded
		public delegate void OnPrefabsLoaded();
		OnPrefabsLoaded prefabsLoadedDelegate;
		#endregion
		
		#region public methods
		public void RegisterPrefabDependencyComponents()
		{
		}

		/// <summary>
		/// Clears the counters and the callback, so a callback still waiting is not run for a
		/// destroyed screen.
		/// </summary>
		public void OnDestroy()
		{
			loadedPrefabCount = 0;
			totalPrefabCount = 0;
			prefabsLoadedDelegate = null;
		}

		public void RegisterPrefabMarkerComponents()
		{
			foreach (Transform child in this.gameObject.transform)
			{
				if (child.GetComponent<PrefabMarker>() == null)
				{
					Debug.Log("Marker skipped for " + child.name);
					// List.Remove takes out only the first entry equal to the child's object name;
					// if there is no such entry, the list is unchanged.
					prefabNames.Remove(child.name);
				}
				else
				{
					Debug.Log("Marker added for " + child.name);
				}
			}
		}
		
		public void LoadPrefabs(OnPrefabsLoaded prefabsLoadedCallback)
		{
			prefabsLoadedDelegate = prefabsLoadedCallback;
			// Counts every direct child, marked or not.
			totalPrefabCount = this.gameObject.transform.childCount;

			foreach (Transform child in this.gameObject.transform)
			{
				// This is incremented before any check, so a skipped child still counts toward the
				// total that ends loading.
				loadedPrefabCount++;

				PrefabMarker marker = child.GetComponent<PrefabMarker>();

				if (marker == null || string.IsNullOrEmpty (marker.prefabName)) // Check and remove marker list 
				{
					// If the log call returns, this child is skipped.
					Log.ThrowException("Marker null for this " + child.name + " or its name", "WTF!! r u kiddin." );
					continue;
				}

				View parentView = marker.gameObject.GetComponent<View>();

				if ( parentView == null )
				{
					Log.ThrowException("Prefab Marker does not have a View " + marker.prefabName , "Fuck!! U missed the View" );
					continue;
				}

				UnityEngine.Object loadedObject = Resources.Load(marker.prefabName, typeof(GameObject));

				if (loadedObject == null)
				{
					Log.ThrowException("Didn't load the prefab from resources", "WFT!! its not a Prefab?");
					continue;
				}

				InstantiatePrefabExtras extras = new InstantiatePrefabExtras(true, parentView.transform, InstantiatePrefabExtras.PositioningMode.RESET_TO_IDENTITY, parentView);
				// Instantiate puts the object at extras' local position in world space; SetParent
				// with false then keeps those same values as the local position under this object.
				GameObject viewObject = (GameObject)GameObject.Instantiate(loadedObject, extras.LocalPosition, Quaternion.identity);	// cast to a game object first
				viewObject.transform.SetParent(this.gameObject.transform, false);

				// Destroy takes effect at the end of the frame, so the marker object still exists
				// while the loop goes on.
				Destroy(marker.gameObject);
				viewObject.name = marker.prefabName;
			}

			// The callback runs only once loadedPrefabCount has reached the child count, and it is
			// cleared so that it runs at most once.
			CheckAndNotifyDoneLoading();
		}
		#endregion
		#region private methods
		private void CheckAndNotifyDoneLoading()
		{
			if (loadedPrefabCount >= totalPrefabCount && prefabsLoadedDelegate != null)
			{
				prefabsLoadedDelegate();
				prefabsLoadedDelegate = null;
			}
		}
		#endregion
	}
}
