using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public enum TransitionEffect
	{
		ZoomInDisplay
	}

	/// <summary>
	/// A view's transition on display: ZoomInDisplay grows the transform from nothing to its size over the duration
	/// (at once when not animated). Started once, by its owner or by the engine.
	/// </summary>
	public class GameTransition : Behavior
	{
		public float duration;
		public TransitionEffect effect = TransitionEffect.ZoomInDisplay;
		public bool animate;
		public Transform myTransform;

		private bool started;

		public void Start()
		{
			if (this.started)
			{
				return;
			}
			this.started = true;
			if (this.myTransform == null)
			{
				this.myTransform = this.transform;
			}
			StartCoroutine(this.ZoomIn(this.myTransform.localScale));
		}

		private IEnumerator ZoomIn(Vector3 size)
		{
			for (float time = 0f; this.animate && time < this.duration; time += Time.deltaTime)
			{
				this.myTransform.localScale = size * (time / this.duration);
				yield return null;
			}
			this.myTransform.localScale = size;
		}
	}
}
