/*
 * Moves this object so that it sits over a slider's thumb while keeping its own z. When
 * followThumb is the thumb or lies under it, the thumb's local position is carried through the
 * local-to-world matrix of the UIRect found from followThumb, then through this object's parent's
 * world-to-local matrix. Otherwise the position comes from Tools.GetAnchorPos. OnDestroy removes
 * UpdatePosition from the time-warp pause and resume events.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Suite.ProcessChain.System;

public class TrackSliderThumb : Behavior
{
	public Transform followThumb;
	public UISlider followSlider;
	
	Transform myTransform;
	Matrix4x4 localToRoot;
	Matrix4x4 thumbToRoot;
	
	#region Inherited Private Methods
	
	void Awake()
	{
		myTransform = transform;
	}

	void OnDestroy()
	{
		UpdateObjectManager.TimeWarpManagerSingleton.pauseCalled -= UpdatePosition;
		UpdateObjectManager.TimeWarpManagerSingleton.resumeCalled -= UpdatePosition;
	}

	#endregion
	
	#region Private Methods

	private void UpdatePosition()
	{
		// If any of the three references is missing, the position is left unchanged.
		if (followThumb == null || followSlider == null || followSlider.thumb == null)
		{
			return;
		}
		
		// NGUITools.IsChild is true when followThumb is the thumb itself or any descendant of it.
		if (NGUITools.IsChild(followSlider.thumb.transform, followThumb))
		{
			Vector3 pos = followSlider.thumb.transform.localPosition;
			Transform parent = myTransform.parent;
			
			UIRect parentRect = Tools.FindInParents<UIRect>(followThumb);
			
			localToRoot = parent.worldToLocalMatrix;
			thumbToRoot = parentRect.cachedTransform.localToWorldMatrix;
			Vector3 worldPos = thumbToRoot.MultiplyPoint3x4(pos);
			pos = localToRoot.MultiplyPoint3x4(worldPos);
			// Keeps this object's own depth rather than taking the thumb's.
			pos.z = myTransform.localPosition.z;
			
			myTransform.localPosition = pos;
		}
		else
		{
			Vector3 centerPos = Tools.GetAnchorPos(followSlider.cachedTransform, followThumb);
			centerPos.z = transform.localPosition.z;
			
			transform.localPosition = centerPos;
		}
	}
	#endregion
}
