using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.UI
{
	public class View: Behavior
	{
		private int depth = 0;
		
		#region Inherited public methods

		public int Depth
		{
			get { return depth; }
			set { SetViewDepth(value); }
		}
		
		public virtual void Awake()
		{
			gameObject.layer = Scene.LayerMask;
		}

		//If this is called on an object, any children of that object will use the same depth settings,
		//or will be moved with the View when it's depthOverride is changed.
		public void Attach(GameObject objectToAttach)
		{
			if (objectToAttach != null && objectToAttach.transform != null)
			{
				objectToAttach.transform.parent = this.transform;
				View viewComponent = objectToAttach.gameObject.GetComponent<View>();
				if (viewComponent != null)
				{
					viewComponent.SetViewDepth(depth);
				}
			}
		}

		//If this is called on an object, it will reset the object back to the depth settings
		//it had before it was attached to a View.
		public void Detach(GameObject objectToAttach)
		{
			if (objectToAttach != null && objectToAttach.transform != null)
			{
				objectToAttach.transform.parent = null;
			}
		}
		#endregion
		#region Put protected utility methods here

		/// <summary>
		/// depth refers to how far to the back a panel is on the z-axis.
		/// We do this because cameras draw front-to-back while OpenGL draws back-to-front. To make OpenGL
		/// draw objects the same way cameras do, we take this depth property and arrange the objects in
		/// reverse order.
		/// </summary>
		/// <param name='depth'>
		/// Depth.
		/// </param>
		protected void SetViewDepth(int depth)
		{
			UIWidget[] childWidgets = GetComponentsInChildren<UIWidget>(true);	// Include inactive children
			
			foreach (UIWidget widget in childWidgets)
			{
				widget.depth += depth - this.depth;
			}
			
			UIPanel panelComponent = GetComponent<UIPanel>();
			
			if (panelComponent == null) //Helios doesn't have layerUi, which breaks the panel from the native UI library.
			{
				if (gameObject.GetComponent<Casino.Unity.CollisionDispatcher>() != null)
				{
					gameObject.GetComponent<Casino.Unity.CollisionDispatcher>().BasePosition = (-depth *0.02f) + 3f;
				}
			}
			
			this.depth = depth;
		}
		#endregion
	}
}
