/*
 * Requires a UIAnchor on its object and keeps its own and a target's transform and UIRect, corner
 * indices 0 and 2 named bottom-left and top-right, and flags for anchoring and destruction.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.UI
{
	[RequireComponent(typeof(UIAnchor))]
	public class AnchorIfOverlapping : Behavior
	{
		private const int BottomLeft = 0;

		private const int TopRight = 2;

		private UIAnchor myAnchor;

		private UnityEngine.Transform myTransform;

		private UnityEngine.Transform targetTransform;

		private UIRect myRect;

		private UIRect targetRect;

		private bool isBeingAnchored;

		private bool hasBeenDestroyed;

		// Use this for initialization
		private void Awake()
		{
		}

		private void Start()
		{
		}

		private void OnDestroy()
		{
		}
	}
}
