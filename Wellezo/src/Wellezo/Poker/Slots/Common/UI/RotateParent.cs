/*
 * Keeps the parent object turning. BeginPingPong tweens the parent's local Euler angles by degrees
 * on all three axes and names itself as the completion callback, so each turn starts the next from
 * where the last ended. OnDestroy cancels only the rotate tween with this component's name.
 */
using UnityEngine;

using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
	public class RotateParent : Behavior
	{
		// define consts
		private const string RotateTweenPrefix = "rotate_";

		// define variables
		public float degrees;
		public float durationInSeconds;
		public string easingFunction;

		private GameObject parentObject;
		private string tweenName;

		// define functions
		// Use this for initialization
		public void Start ()
		{
			parentObject = transform.parent.gameObject;

			BeginPingPong ();
		}

		private void BeginPingPong ()
		{
			// Each axis wraps at 360: with degrees 90, an axis at 300 targets 30.
			Vector3 end = new Vector3((parentObject.transform.localEulerAngles.x + degrees) % 360,
			                          (parentObject.transform.localEulerAngles.y + degrees) % 360,
			                          (parentObject.transform.localEulerAngles.z + degrees) % 360);

			TweenHandler.CancelTweens(parentObject);
			// A random suffix from 0 to 999999 keeps this tween's name apart from others on the
			// same parent.
			tweenName = RotateTweenPrefix + Random.Range(0, 1000000);
			TweenHandler.StartTween(parentObject,
									TweenHandler.TweenType.Rotate,
									new TweenHandler.RotateArgs(parentObject.transform.localEulerAngles,
																end,
																ObjectUpdateHooks.GetLocalEulerAnglesDelegate, 
																ObjectUpdateHooks.SetLocalEulerAnglesDelegate,
																durationInSeconds),
																easingFunction,
																BeginPingPong,
																tweenName);
		}

		public void OnDestroy ()
		{
			TweenHandler.CancelTween(parentObject, TweenHandler.TweenType.Rotate, tweenName);
		}
	}
}
