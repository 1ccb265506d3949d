/*
 * Holds a popup's show and hide animation clips and a playback speed multiplier, and declares
 * start and end events for both animations; PopupControlPanel subscribes to the two end events to
 * finish its dismissal.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

public class PopupAnimationController : Behavior
{
	public delegate void PopupAnimationEvent();

	public AnimationClip popupShow;

	public AnimationClip popupHide;

	public float playbackSpeedMultiplier;

	private AnimationClip currentAnimation;

	public event PopupAnimationEvent ShowAnimationStartedHandler;

	public event PopupAnimationEvent HideAnimationStartedHandler;

	public event PopupAnimationEvent ShowAnimationEndedHandler;

	public event PopupAnimationEvent HideAnimationEndedHandler;

	public void Awake()
	{
	}

	public void Show()
	{
	}

	public void Hide()
	{
	}

	private void Update()
	{
	}
}
