/*
 * A PlayMaker device action set up in the inspector. It takes the game object to watch, which must
 * carry a Collider, a pick distance from the camera, an optional finger filter, a minimum swipe
 * distance measured in screen diagonals, and one event for each swipe direction. Reset gives a new
 * or reset action its defaults.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Send events when clicking on a specific object and doing a swipe.
	/// From the official PlayMaker Touch Actions. 
	/// Extended to allow swipe in addition to touch.
	/// </summary>
	[ActionCategory(ActionCategory.Device)]
	[Tooltip("Sends events when an object is touched and then a swipe is performed. Optionally filter by a fingerID. NOTE: Uses the MainCamera!")]
	public class TouchAndSwipeEvent : FsmStateAction
	{
		/// <summary>
		/// The PlayMaker editor warns when the chosen object has no Collider.
		/// </summary>
		[CheckForComponent(typeof(Collider))]
		[Tooltip("The Game Object to detect touches on.")]
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		[Tooltip("How far from the camera is the Game Object pickable.")]
		[RequiredField]
		public FsmFloat pickDistance;
		
		[Tooltip("Only detect touches that match this fingerID, or set to None.")]
		public FsmInt fingerId;

		[Tooltip("How far a touch has to travel to be considered a swipe. Uses normalized distance (e.g. 1 = 1 screen diagonal distance). Should generally be a very small number.")]
		public FsmFloat minSwipeDistance;

		[Tooltip("Event to send when swipe left detected.")]
		[ActionSection("Events")]
		public FsmEvent swipeLeftEvent;

		[Tooltip("Event to send when swipe right detected.")]
		public FsmEvent swipeRightEvent;

		[Tooltip("Event to send when swipe up detected.")]
		public FsmEvent swipeUpEvent;

		[Tooltip("Event to send when swipe down detected.")]
		public FsmEvent swipeDownEvent;

		private bool touchStarted = false;
		float screenDiagonalSize;
		float minSwipeDistancePixels;

		public override void OnEnter()
		{
		}
		
		/// <summary>
		/// Restores the defaults: pickDistance becomes 100 through PlayMaker's implicit float
		/// conversion, and the target object, finger filter and minimum swipe distance are cleared
		/// to null.
		/// </summary>
		public override void Reset()
		{
			gameObject = null;
			pickDistance = 100;
			fingerId = null;
			minSwipeDistance = null;
		}

		public override void OnUpdate()
		{
		}

		private void TestForSwipeGesture(Touch touch)
		{
		}
	}
}
