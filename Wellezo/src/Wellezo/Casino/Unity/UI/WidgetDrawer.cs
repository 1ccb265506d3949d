/*
 * Gathers the drawer objects of a chain of drawers into this one, whose UIGrid lays them out. On
 * Start each drawer adopts its child drawer's objects once the child is initialized, reparents the
 * child drawer, and hides its own objects so a parent can show them. A GameObjectInDrawer helper
 * on each adopted object reports enable and disable: enabled objects join the active list and make
 * the grid lay out again, and disabled ones leave the list. A drawer with no child reports itself
 * initialized at once, so a chain completes from the innermost drawer outward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Unity adds a UIGrid when this component is added in the editor, so
	/// GetComponent&lt;UIGrid&gt; finds one.
	/// </summary>
	[RequireComponent(typeof(UIGrid))]
	public class WidgetDrawer : Behavior
	{
		private const int BottomLeft = 0;
		private const int TopRight = 2;
		/// <summary>
		/// This drawer's own objects, which Start deactivates so that a parent drawer can enable
		/// them as needed.
		/// </summary>
		public GameObject[] drawerObjects;
		public UIRect bounds;
		/// <summary>
		/// The drawer whose objects move into this one; when it is null, the drawer is ready at
		/// once.
		/// </summary>
		public WidgetDrawer childDrawer;
		int internalGridCapacity;
		
		Transform internalCachedTransform;
		UIGrid internalGrid;

		/// <summary>
		/// Created on the first add and null until then.
		/// </summary>
		List<GameObjectInDrawer> activeDrawerObjects;
		public delegate void InitializationHandler();
		/// <summary>
		/// Raised once this drawer, and any child drawer it has, is set up; a parent subscribes
		/// when it finds this drawer not yet initialized.
		/// </summary>
		public event InitializationHandler OnInitialized;
		
		public bool isInitialized 
		{
			get;
			private set;
		}
		
		#region GameObjectInDrawer methods
		/// <summary>
		/// Added at runtime to each adopted object so that its enabling and disabling reach the
		/// drawer that adopted it.
		/// </summary>
		private class GameObjectInDrawer : Behavior
		{
			public int priority;
			private Transform internalCachedTransform;
			public delegate void EnabledStatusChanged(GameObjectInDrawer objectInDrawer);
			public event EnabledStatusChanged OnEnabled;
			public event EnabledStatusChanged OnDisabled;

			public WidgetDrawer myDrawer
			{
				get;
				private set;
			}

			public void SetDrawer(WidgetDrawer newDrawer)
			{
				myDrawer = newDrawer;
			}

			private void OnDestroy()
			{
				//just to make sure after the view is unloaded some places must have stored handlers to these delegates
				OnEnabled = null;
				OnDisabled = null;
			}
			private void OnEnable()
			{
				if (OnEnabled != null)
				{
					OnEnabled(this);
				}
			}
			private void OnDisable()
			{
				if (OnDisabled != null)
				{
					OnDisabled(this);
				}
			}
		}
		#endregion
		
		/// <summary>
		/// If the child drawer is already initialized, its objects are adopted during
		/// TakeObjectsFromChildDrawer, before this drawer's own objects are deactivated below.
		/// </summary>
		private void Start()
		{
			internalGrid = GetComponent<UIGrid>();
			
			TakeObjectsFromChildDrawer();
			
			//Turn off local drawer items so that new parent can enable them as needed:
			foreach (GameObject drawerObject in drawerObjects)
			{
				drawerObject.SetActive(false);
			}
		}
		
		private void OnEnable()
		{
			// OnEnable can run before Start, so the grid is fetched here if it is still unset.
			if (internalGrid == null)
			{
				internalGrid = GetComponent<UIGrid>();
			}

			//Disable UIGrid so that it doesn't collapse positions on current frame when 
			//toggled on / off shortly after (Ex changing inventory screen tabs):
			internalGrid.enabled = false;
			
			//Reactivate grid on the next frame after other code has run:
			CasinoUtility.InvokeOnNextFrame(this, delegate()
			{
				internalGrid.enabled = true;
			});
		}
		
		private void OnDestroy()
		{
			//just to make sure that after the drawer is destroyed it doesn't have any stray listeners on this object/handler?i
			if (activeDrawerObjects != null)
			{
				activeDrawerObjects.ForEach(delegate(GameObjectInDrawer item) {
					item.OnDisabled -= DrawerObjectDisabled;
				});
			}
			OnInitialized = null;
		}
		
		private void TakeObjectsFromChildDrawer()
		{
			// With no child drawer there is nothing to adopt, so this drawer reports ready
			// straight away and releases any parent waiting on it.
			if (childDrawer == null)
			{
				isInitialized = true;
				if (OnInitialized != null)
				{
					OnInitialized();
				}
				return;
			}
			
			// Reparents the child drawer under this one, then adopts each of its objects, adding a
			// GameObjectInDrawer where one is missing.
			WidgetDrawer.InitializationHandler handler = delegate(){ 					
																	//first make its parent/child relationship correct
				ReparentToMe (childDrawer.transform);
																	
				foreach (GameObject drawerObject in childDrawer.drawerObjects)
				{
					GameObjectInDrawer objectInDrawer = drawerObject.GetComponent<GameObjectInDrawer>();
					if (objectInDrawer == null)
					{
						objectInDrawer = drawerObject.AddComponent<GameObjectInDrawer>();
					}
					AddDrawerObject(objectInDrawer);
				}

				isInitialized = true;
				if (OnInitialized != null)
				{
					OnInitialized();
				}
			};
			
			// If the child finished first, adoption happens now; otherwise it waits for the
			// child's event.
			if (childDrawer.isInitialized)
			{
				handler();
			}
			else
			{
				childDrawer.OnInitialized += handler;
			}
			
			Debug.Log ("Handler added for " + childDrawer.gameObject.name);
		}
		
		/// <summary>
		/// Undoes the subscriptions made in AddDrawerObjectNoCheck, takes the object out of the
		/// active list and flags the grid to lay out again.
		/// </summary>
		private void OffloadGameObject(GameObjectInDrawer objectToOffload)
		{
			objectToOffload.OnEnabled -= DrawerObjectEnabled;
			objectToOffload.OnDisabled -= DrawerObjectDisabled;

			activeDrawerObjects.Remove(objectToOffload);

			if (this.transform != null)
			{
				internalGrid.repositionNow = true;
			}
		}
		
		private void AddDrawerObject(GameObjectInDrawer objectToAdd)
		{
			// Destroyed entries are pruned before each checked add.
			PruneNullDrawerObjects();
			AddDrawerObjectNoCheck(objectToAdd);
		}
		
		private void AddDrawerObjectNoCheck(GameObjectInDrawer objectToAdd)
		{
			if (activeDrawerObjects == null)
			{
				activeDrawerObjects = new List<GameObjectInDrawer>();
			}
			
			// Reparenting keeps the object's local position and rotation, resets its scale to one
			// and puts its whole subtree on the scene layer.
			ReparentToMe(objectToAdd.transform);
			objectToAdd.SetDrawer(this);
			objectToAdd.OnEnabled += DrawerObjectEnabled;
			objectToAdd.OnDisabled += DrawerObjectDisabled;
			
			activeDrawerObjects.Add(objectToAdd);
		}
		
		private void DrawerObjectEnabled(GameObjectInDrawer objectInDrawer)
		{
			// The Contains check stops duplicates when an object already in the list is enabled
			// again.
			if (!activeDrawerObjects.Contains(objectInDrawer))
			{
				activeDrawerObjects.Add(objectInDrawer);
			}
			
			// Flags the grid to lay out again, so the object that has just been shown gets a slot.
			internalGrid.repositionNow = true;
		}
		
		private void DrawerObjectDisabled(GameObjectInDrawer objectInDrawer)
		{
			activeDrawerObjects.Remove(objectInDrawer);
		}
		
		private void ReparentToMe(Transform transformToReparent)
		{
			// The local named gameObject hides the component's own gameObject property inside this
			// method.
			GameObject gameObject = transformToReparent.gameObject;
			
			gameObject.SetParentKeepLocalTransformation(transform);
			gameObject.SetLayerRecursive(Scene.LayerMask);
			gameObject.transform.localScale = Vector3.one;
		}
		
		private void PruneNullDrawerObjects()
		{
			int numDrawerObjects = (activeDrawerObjects == null) ? 0 : activeDrawerObjects.Count;
			
			for (int drawerObjectsIndex = 0; drawerObjectsIndex < numDrawerObjects; drawerObjectsIndex++)
			{
				GameObjectInDrawer activeDrawerObject = activeDrawerObjects[drawerObjectsIndex];
				
				// Unity's == treats a destroyed object as null, so both checks catch objects
				// destroyed since they were added.
				if (activeDrawerObject == null || activeDrawerObject.gameObject == null)
				{
					activeDrawerObjects.RemoveAt(drawerObjectsIndex);
					// Stepping the index and the count back makes the loop recheck the element
					// that moved into the removed slot; for example, removing index 1 of [a, x, c]
					// rechecks index 1, which is now c.
					numDrawerObjects--;
					drawerObjectsIndex--;
				}
			}
		}
		private static Predicate<GameObjectInDrawer> predicateSortByDepth = delegate(GameObjectInDrawer item) { item.gameObject.SetActive(true); return true; };
	}
}
