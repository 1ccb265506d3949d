/*
 * Applies an optional render queue, sorting layer and sorting order to the particle renderers on
 * this object and its children when it wakes. It then asks ancestors to SetPopupQueue, and asks
 * again on destroy. Each setting applies only when enabled: the queue when renderQueueOrder is
 * true, the layer when its name is not empty, and the order when renderQueueSort is true.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.UI
{
	public class ParticleRenderQueueSetter : Behavior
	{
		public bool renderQueueOrder = false;
		public int renderQueueValue = 0;
		public string renderSortingLayerName;
		
		[HideInInspector]
		public bool renderQueueSort = false;
		[HideInInspector]
		public int renderSortingOrder;
		public void Awake()
		{
			this.AdjustRenderQueue();
			// DontRequireReceiver keeps Unity from logging an error when no ancestor handles
			// SetPopupQueue.
			this.SendMessageUpwards("SetPopupQueue", SendMessageOptions.DontRequireReceiver);
		}

		private void AdjustRenderQueue()
		{
			// The true argument includes inactive children.
			ParticleSystem [] particleList = this.GetComponentsInChildren<ParticleSystem>(true);
			if (particleList != null)
			{
				for (int ii = 0; ii < this.GetComponentsInChildren<ParticleSystem>(true).Length; ii++)
				{
					Renderer renderer = particleList[ii].gameObject.GetComponent<Renderer>();
					
					if (this.renderQueueOrder)
					{
						// Renderer.material gives this renderer its own material instance, so the
						// queue change leaves the shared material untouched.
						renderer.material.renderQueue = this.renderQueueValue;
					}

					if (!string.IsNullOrEmpty(this.renderSortingLayerName))
					{
						renderer.sortingLayerName = this.renderSortingLayerName;
					}					
					
					if (this.renderQueueSort)
					{
						renderer.sortingOrder = this.renderSortingOrder;
					}					
				}
			}
			else
			{
				// This path checks a ParticleRenderer on this object and then the first one found
				// from here down, which can be the same component.
				ParticleRenderer renderer = this.gameObject.GetComponent<ParticleRenderer>();
				if (renderer != null)
				{
					if (this.renderQueueOrder)
					{
						renderer.material.renderQueue = this.renderQueueValue;
					}
					
					if (!string.IsNullOrEmpty(this.renderSortingLayerName))
					{
						renderer.sortingLayerName = this.renderSortingLayerName;
					}					
					
					if (this.renderQueueSort)
					{
						renderer.sortingOrder = this.renderSortingOrder;
					}					
				}
				renderer = this.gameObject.GetComponentInChildren<ParticleRenderer>();
				if (renderer != null)
				{
					if (this.renderQueueOrder)
					{
						renderer.material.renderQueue = this.renderQueueValue;
					}
					
					if (!string.IsNullOrEmpty(this.renderSortingLayerName))
					{
						renderer.sortingLayerName = this.renderSortingLayerName;
					}					
					
					if (this.renderQueueSort)
					{
						renderer.sortingOrder = this.renderSortingOrder;
					}
				}
			}
		}

		private void OnDestroy()
		{
			this.SendMessageUpwards("SetPopupQueue", SendMessageOptions.DontRequireReceiver);
		}
	}
}
