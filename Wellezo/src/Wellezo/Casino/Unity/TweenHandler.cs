/*
 * Moves, rotates and scales objects over time: StartTween runs a tween of a kind on an object, from
 * one value to another through the object's setter hook (ObjectUpdateHooks), with an easing ("linear"
 * keeps the pace, any other eases in and out), a loop type ("loop" starts over, "pingPong" goes back
 * and forth, anything else runs once), a name and a handler called at the end. CancelTweens stops all
 * tweens of an object, CancelTween the one of a kind and name. An Ease tween hands its update handler a value going
 * from one number to another; a Path tween runs iTween tweens one after the other, each moving the object through
 * its points after its delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	public delegate Vector3 GetVector3Hook(GameObject target);
	public delegate void SetVector3Hook(GameObject target, Vector3 value);

	public static class ObjectUpdateHooks
	{
		public static readonly GetVector3Hook GetLocalPositionDelegate = target => target.transform.localPosition;
		public static readonly SetVector3Hook SetLocalPositionDelegate = (target, value) => target.transform.localPosition = value;
		public static readonly GetVector3Hook GetLocalEulerAnglesDelegate = target => target.transform.localEulerAngles;
		public static readonly SetVector3Hook SetLocalEulerAnglesDelegate = (target, value) => target.transform.localEulerAngles = value;
		public static readonly GetVector3Hook GetLocalScaleDelegate = target => target.transform.localScale;
		public static readonly SetVector3Hook SetLocalScaleDelegate = (target, value) => target.transform.localScale = value;
	}

	public static class TweenHandler
	{
		public enum TweenType
		{
			Move,
			Rotate,
			Scale,
			Ease,
			Path
		}

		public delegate void TweenCompleteHandler();

		public delegate void EaseUpdateHandler(float value);

		public class EaseArgs
		{
			public readonly float from;
			public readonly float to;
			public readonly EaseUpdateHandler onUpdate;
			public readonly TweenCompleteHandler onComplete;
			public readonly float duration;

			public EaseArgs(float from, float to, EaseUpdateHandler onUpdate, TweenCompleteHandler onComplete, float duration)
			{
				this.from = from;
				this.to = to;
				this.onUpdate = onUpdate;
				this.onComplete = onComplete;
				this.duration = duration;
			}
		}

		public class PathArgs
		{
			public readonly List<iTweenProperties> properties;
			public readonly TweenCompleteHandler onComplete;

			public PathArgs(List<iTweenProperties> properties, TweenCompleteHandler onComplete)
			{
				this.properties = properties;
				this.onComplete = onComplete;
			}
		}

		public class Vector3Args
		{
			public readonly Vector3 from;
			public readonly Vector3 to;
			public readonly GetVector3Hook getter;
			public readonly SetVector3Hook setter;
			public readonly float duration;

			public Vector3Args(Vector3 from, Vector3 to, GetVector3Hook getter, SetVector3Hook setter, float duration)
			{
				this.from = from;
				this.to = to;
				this.getter = getter;
				this.setter = setter;
				this.duration = duration;
			}
		}

		public class MoveArgs : Vector3Args
		{
			public MoveArgs(Vector3 from, Vector3 to, GetVector3Hook getter, SetVector3Hook setter, float duration) : base(from, to, getter, setter, duration) { }
		}

		public class RotateArgs : Vector3Args
		{
			public RotateArgs(Vector3 from, Vector3 to, GetVector3Hook getter, SetVector3Hook setter, float duration) : base(from, to, getter, setter, duration) { }
		}

		public class ScaleArgs : Vector3Args
		{
			public ScaleArgs(Vector3 from, Vector3 to, GetVector3Hook getter, SetVector3Hook setter, float duration) : base(from, to, getter, setter, duration) { }
		}

		/// <summary>
		/// Runs an object's tweens, each under its kind and name.
		/// </summary>
		private class TweenRunner : MonoBehaviour
		{
			public readonly Dictionary<string, Coroutine> tweens = new Dictionary<string, Coroutine>();
		}

		public static void StartTween(GameObject target, TweenType type, Vector3Args args)
		{
			StartTween(target, type, args, "linear", "none", null, null);
		}

		public static void StartTween(GameObject target, TweenType type, Vector3Args args, string easing, TweenCompleteHandler onComplete, string name)
		{
			StartTween(target, type, args, easing, "none", onComplete, name);
		}

		public static void StartTween(GameObject target, TweenType type, Vector3Args args, string easing, string loopType, string name)
		{
			StartTween(target, type, args, easing, loopType, null, name);
		}

		private static void StartTween(GameObject target, TweenType type, Vector3Args args, string easing, string loopType, TweenCompleteHandler onComplete, string name)
		{
			TweenRunner runner = target.GetComponent<TweenRunner>() ?? target.AddComponent<TweenRunner>();
			string key = type + ":" + name;
			CancelTween(target, type, name);
			runner.tweens[key] = runner.StartCoroutine(Run(target, args, easing != "linear", loopType, onComplete));
		}

		public static void StartTween(GameObject target, TweenType type, EaseArgs args)
		{
			StartTween(target, type, RunEase(args), null);
		}

		public static void StartTween(GameObject target, TweenType type, PathArgs args)
		{
			StartTween(target, type, RunPath(target, args), null);
		}

		private static void StartTween(GameObject target, TweenType type, IEnumerator tween, string name)
		{
			TweenRunner runner = target.GetComponent<TweenRunner>() ?? target.AddComponent<TweenRunner>();
			CancelTween(target, type, name);
			runner.tweens[type + ":" + name] = runner.StartCoroutine(tween);
		}

		private static IEnumerator RunEase(EaseArgs args)
		{
			// Like the engine's tweens, the first update comes with the next frame.
			for (float elapsed = 0.0f; elapsed < args.duration; elapsed += Time.deltaTime)
			{
				yield return null;
				float t = elapsed / args.duration;
				args.onUpdate(Mathf.Lerp(args.from, args.to, t * t * (3.0f - 2.0f * t)));
			}
			args.onUpdate(args.to);
			if (args.onComplete != null)
			{
				args.onComplete();
			}
		}

		private static IEnumerator RunPath(GameObject target, PathArgs args)
		{
			foreach (iTweenProperties tween in args.properties)
			{
				for (float waited = 0.0f; waited < tween.delay; waited += Time.deltaTime)
				{
					yield return null;
				}
				int legs = tween.path.Length - 1;
				for (float elapsed = 0.0f; legs > 0 && elapsed < tween.time; elapsed += Time.deltaTime)
				{
					float along = elapsed / tween.time * legs;
					int leg = Mathf.Min((int)along, legs - 1);
					tween.setter(target, Vector3.Lerp(tween.path[leg], tween.path[leg + 1], along - leg));
					yield return null;
				}
				tween.setter(target, tween.path[tween.path.Length - 1]);
			}
			if (args.onComplete != null)
			{
				args.onComplete();
			}
		}

		private static IEnumerator Run(GameObject target, Vector3Args args, bool eased, string loopType, TweenCompleteHandler onComplete)
		{
			Vector3 from = args.from;
			Vector3 to = args.to;
			do
			{
				for (float elapsed = 0.0f; elapsed < args.duration; elapsed += Time.deltaTime)
				{
					float t = elapsed / args.duration;
					args.setter(target, Vector3.Lerp(from, to, eased ? t * t * (3.0f - 2.0f * t) : t));
					yield return null;
				}
				args.setter(target, to);
				if (loopType == "pingPong")
				{
					Vector3 back = from;
					from = to;
					to = back;
				}
				yield return null;
			}
			while (loopType == "loop" || loopType == "pingPong");
			if (onComplete != null)
			{
				onComplete();
			}
		}

		public static void CancelTweens(GameObject target)
		{
			TweenRunner runner = target == null ? null : target.GetComponent<TweenRunner>();
			if (runner != null)
			{
				runner.StopAllCoroutines();
				runner.tweens.Clear();
			}
		}

		public static void CancelTween(GameObject target, TweenType type, string name)
		{
			TweenRunner runner = target == null ? null : target.GetComponent<TweenRunner>();
			Coroutine tween;
			if (runner != null && runner.tweens.TryGetValue(type + ":" + name, out tween))
			{
				runner.StopCoroutine(tween);
				runner.tweens.Remove(type + ":" + name);
			}
		}
	}
}
