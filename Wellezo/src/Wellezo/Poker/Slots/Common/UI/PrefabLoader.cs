/*
 * Loads a prefab by name on Start through UnityPrefabLoader, using Instantiate when
 * replaceGameObject is set and Load otherwise. In replace mode, the callback clones the result
 * into objectToReplace's parent and local position, puts it on the UI layer, and destroys the old
 * object. Otherwise it takes the first View in the loaded object, or that object's transform. It
 * can then copy this object's View depth and its transform onto the result.
 */
using System;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;

using PrefabManager = Wellezo.Casino.Unity.UnityPrefabLoader;
namespace Wellezo.Poker.Slots.Common.UI
{
	using UnityEngine;
	using Wellezo.Core.Util;
	
	public class PrefabLoader : Behavior
	{
		public string prefabName		= "Name of Prefab";
		public bool copyTransform		= false;
		public bool setViewDepth		= false;
		public bool replaceGameObject	= false;
		
		public View view;
		public GameObject objectToReplace;
		
		public virtual void Start()
		{
			if (!this.replaceGameObject)
			{
				PrefabManager.Load(this.prefabName, this.OnPrefabLoaded);
			}
			else
			{
				PrefabManager.Instantiate(this.prefabName, this.OnPrefabLoaded);
			}
		}
		
		public void OnDestroy()
		{
			this.view = null;
		}
		
		protected virtual void OnPrefabLoaded(string path, UnityEngine.Object loadedObject)
		{
			var go = loadedObject as UnityEngine.GameObject;
			
			// A null or non-GameObject result is logged and stops the callback before any other
			// step.
			if (go == null)
			{
				Log.Error(PrefabManager.LogChannel, "Default PrefabLoader unable to load object from path '{0}'", path);
				return;
			}
			
			UnityEngine.Component com = null;
			
			if (this.replaceGameObject)
			{
				// The clone takes objectToReplace's parent and local position, so its world
				// position follows that parent.
				com = (UnityEngine.Object.Instantiate(go) as UnityEngine.GameObject).transform;
				Transform t = this.objectToReplace.transform;
				com.transform.parent = t.parent;
				com.transform.localPosition = t.localPosition;
				
				if (com.gameObject.layer != LayerMask.NameToLayer("UI"))
				{
					com.gameObject.layer = LayerMask.NameToLayer("UI");
				}
				
				// objectToReplace is destroyed only after the clone has taken its place.
				UnityEngine.Object.Destroy(this.objectToReplace);
			}
			else
			{
				// GetComponentInChildren also checks go itself. If no View exists, the transform
				// is used instead.
				com = go.transform.GetComponentInChildren(typeof(View)) as Component ?? go.transform;
			}
			
			// In replace mode com is a Transform, so view is left unchanged.
			if (com is View)
			{
				this.view = com as View;
			}

			// Set the View.Depth of the loaded View to match this one.
			if (this.setViewDepth)
			{
				// The search starts at this object's parent, so it may find a View on a sibling
				// rather than on this object.
				View thisView = transform.parent.GetComponentInChildren<View>();
				// Searching from the loaded object's parent, when it has one, lets the match be a
				// View beside the loaded object.
				View loadedView = (com.transform.parent != null ? com.transform.parent : com.transform).GetComponentInChildren<View>();
				
				// ReSharper disable once RedundantCheckBeforeAssignment.
				if (thisView.Depth != loadedView.Depth)
				{
					loadedView.Depth = thisView.Depth;
				}
			}
			
			if (this.copyTransform)
			{
				// Local position and scale are copied, but rotation is copied in world space.
				com.transform.localPosition = transform.localPosition;
				com.transform.rotation		= transform.rotation;
				com.transform.localScale	= transform.localScale;
			}
		}
	}
}
