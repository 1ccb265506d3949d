/*
 * Inspector settings for scaling: a screen aspect-ratio threshold and the transforms to scale,
 * with an Awake hook and helpers that take a scale.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	public class AspectRatioScaler : Behavior
	{
		[Tooltip("Scaling will occur if the screen aspect ratio is less than this value")]
		public float aspectRatioThreshold;

		[Tooltip("What transforms to apply the scale to")]
		public Transform[] objectsToScale;

		// Use this for initialization
		public void Awake()
		{
		}

		private void ApplyScales()
		{
		}

		private void UpdateScales(float scale)
		{
		}
	}
}
