// Stand-in for the iTween tween plug-in, as far as the game's tween layer reads it: the controller's hooks that
// get and set an object's local position, and the properties of one tween along a path of points (its easing,
// the hooks, the points, its time, speed and delay). No tween runs here: the game's TweenHandler runs them.
using System;
using UnityEngine;

public class iTweenController
{
	public readonly Func<GameObject, Vector3> GetLocalPositionDelegate = target => target.transform.localPosition;
	public readonly Action<GameObject, Vector3> SetLocalPositionDelegate = (target, value) => target.transform.localPosition = value;
}

public class iTweenProperties
{
	public readonly string easeType;
	public readonly Func<GameObject, Vector3> getter;
	public readonly Action<GameObject, Vector3> setter;
	public readonly Vector3[] path;
	public readonly float time;
	public readonly float speed;
	public readonly float delay;

	public iTweenProperties(string easeType, Func<GameObject, Vector3> getter, Action<GameObject, Vector3> setter, Vector3[] path, float time, float speed, float delay)
	{
		this.easeType = easeType;
		this.getter = getter;
		this.setter = setter;
		this.path = path;
		this.time = time;
		this.speed = speed;
		this.delay = delay;
	}
}
