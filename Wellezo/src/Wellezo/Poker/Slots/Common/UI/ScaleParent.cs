/*
 * Starts one named scale tween on the parent, from its current scale to a uniform scaleAmount,
 * with the easing and loop type set in the inspector. It cancels that tween when this component is
 * destroyed.
 */
using UnityEngine;

using Wellezo.Casino.Unity;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class ScaleParent : Behavior
	{
		private const string ScaleTweenPrefix = "scale_";

		public float scaleAmount;
		public float durationInSeconds;
		public string easingFunction;
		public string loopType;
		
		private GameObject parentObject;
		private string tweenName;
		
		public void Start()
		{
			parentObject = transform.parent.gameObject;
			
			TweenHandler.CancelTweens(parentObject);
			// The random suffix lets OnDestroy cancel this tween and leave other scale tweens
			// alone.
			tweenName = ScaleTweenPrefix + Random.Range(0, 1000000);
			TweenHandler.StartTween(
				parentObject,
				TweenHandler.TweenType.Scale,
				new TweenHandler.ScaleArgs(
					parentObject.transform.localScale,
					new Vector3(scaleAmount, scaleAmount, scaleAmount),
					ObjectUpdateHooks.GetLocalScaleDelegate,
					ObjectUpdateHooks.SetLocalScaleDelegate,
					durationInSeconds
				),
				easingFunction,
				loopType,
				tweenName
			);
		}

		public void OnDestroy()
		{
			TweenHandler.CancelTween(parentObject, TweenHandler.TweenType.Scale, tweenName);
		}
	}
}
