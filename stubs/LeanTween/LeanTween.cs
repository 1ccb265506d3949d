// Stand-in for the LeanTween plug-in. The game starts no LeanTween tween, so an object never has one
// running and cancelling its tweens has nothing to stop.
using UnityEngine;

public static class LeanTween
{
	public static void cancel(GameObject gameObject) { }
}
