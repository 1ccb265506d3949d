/*
 * Moves one reel strip each frame and lands it. StartReel builds the spin symbol buffer and sets
 * the reel spinning. StopReel or StopReelAtIndex builds the win symbol buffer and switches to
 * Stopping. Update then translates the container until its win position offset falls to the
 * threshold. StopReelTweenComplete settles the strip on a short path tween and plays the stop
 * sound. Out-of-order start or stop calls log an error but still go ahead.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	[RequireComponent(typeof(ReelSymbolContainer), typeof(ReelSoundHandler), typeof(Animation))]
	public partial class ReelSpinner : Behavior
	{
		public delegate void OnReelStoppedHandler(ReelSpinner spinner);
		public event OnReelStoppedHandler OnReelStopped;
		
		public enum SpinState
		{
			Stopped,
			Starting,
			Spinning,
			Stopping
		}
		
		public float reelSpeed;
		public float reelSpeedMultiplier;
		public float bounceAmount;
		public float bounceTime;
		public ReelSymbolContainer container;
		
		private ReelSoundHandler reelSounds;
		
		/// <summary>
		/// Stopped makes Update return at once; Spinning and Stopping both move the strip, and only
		/// Stopping checks for landing.
		/// </summary>
		protected SpinState spinState;
		
		protected void Awake()
		{
			reelSounds = GetComponent<ReelSoundHandler>();
			spinState = SpinState.Stopped;
		}

		protected void Update()
		{
			const float threshold = 0.001f;

			// If the reel is not doing anything, don't do anything.
			if (spinState == SpinState.Stopped)
			{
				return;
			}

			// Move the reel down is the reel is moving. Otherwise, check for landing.
			float offsetDelta = Time.deltaTime * reelSpeed * reelSpeedMultiplier;
			container.TranslateSymbols(offsetDelta);

			if (spinState == SpinState.Stopping)
			{
				// Finish up the decceleration when we get in close enough
				float offset = container.GetWinPositionOffset();

				// Stopping ends once the offset is within 0.001; the distance GetWinPositionDelta
				// still reports is covered by the settle tween.
				if (offset <= threshold)
				{
					StopReelTweenComplete();
				}
			}
		}
		
		public void StartReel()
		{
			if (spinState != SpinState.Stopped)
			{
				S3Debug.LogError("[ReelSpinner] Attempting to spin a spinner that is currently spinning!");
			}
			
			gameObject.SetActive(true);
			spinState = SpinState.Starting;
			
			// Start the reel tween off nice and slow and pick back up to speed
			TweenHandler.CancelTweens(gameObject);
			// Eases a 0..1 value over 0.15 s into ReelTweenUpdate; other tweens on this object are
			// cancelled first so they do not also drive the speed.
			TweenHandler.StartTween(gameObject, TweenHandler.TweenType.Ease, new TweenHandler.EaseArgs(0.0f, 1.0f, ReelTweenUpdate, null, 0.15f));	
			
			container.CreateSpinSymbolBuffer();
			spinState = SpinState.Spinning;
		}
		
		public void StopReel()
		{
			if (spinState != SpinState.Spinning)
			{
				S3Debug.LogError("[ReelSpinner] Attempting to stop a spinner that isn't spinning!");
			}

			container.CreateWinSymbolBuffer(0);
			spinState = SpinState.Stopping;
		}

		/// <summary>
		/// Maps tween progress to speed: at progress 0.4 with multiplier 1, reelSpeed becomes 0.6.
		/// Progress arriving in the Spinning or Stopped state leaves reelSpeed as it is.
		/// </summary>
		private void ReelTweenUpdate(float delta)
		{
			float speedRatio = 1.0f - delta;
			if (spinState == SpinState.Starting || spinState == SpinState.Stopping)
			{
				reelSpeed = speedRatio * reelSpeedMultiplier;
			}
		}

		/// <summary>
		/// Stopped is set first so Update stops translating before the settle path starts.
		/// </summary>
		private void StopReelTweenComplete()
		{
			spinState = SpinState.Stopped;

			// Calculate how much we overshot the stop offset by
			float delta = container.GetWinPositionDelta();
			S3Debug.Log("***" + delta + " | " + container.GetWinPositionOffset());

			List<iTweenProperties> properties = new List<iTweenProperties>();
			Vector3 topLocal = container.transform.localPosition;
			Vector3 endLocal = container.transform.localPosition;
			// The end position takes back the measured delta: with the container at y 0 and delta
			// 12 it settles at y -12.
			endLocal.y -= delta;

			iTweenProperties topProperties = new iTweenProperties(
			    "ease",
			    Singleton<iTweenController>.Instance.GetLocalPositionDelegate,
			    Singleton<iTweenController>.Instance.SetLocalPositionDelegate,
			    new Vector3[2] 
				{
					topLocal, 
					topLocal
				},
			    0.075f,
			    1.0f,
			    0.0f
			);

			// Three 0.075 s segments: hold at the stop point, dip to 30 units below it and come to
			// the end position, then hold there.
			iTweenProperties middleProperties = new iTweenProperties(
			    "ease",
			    Singleton<iTweenController>.Instance.GetLocalPositionDelegate,
			    Singleton<iTweenController>.Instance.SetLocalPositionDelegate,
			    new Vector3[4]
				{
				    topLocal,
				    new Vector3(endLocal.x, topLocal.y - 30, endLocal.z),
				    new Vector3(endLocal.x, endLocal.y, endLocal.z),
				    endLocal
				},
			    0.075f,
			    1.0f,
			    0.0f
			);

			iTweenProperties bottomProperties = new iTweenProperties(
			    "ease",
			    Singleton<iTweenController>.Instance.GetLocalPositionDelegate,
			    Singleton<iTweenController>.Instance.SetLocalPositionDelegate,
			    new Vector3[2] 
				{
					endLocal, 
					endLocal
				},
			    0.075f,
			    1.0f,
			    0.0f
			);

			properties.Add(topProperties);
			properties.Add(middleProperties);
			properties.Add(bottomProperties);

			// OnStopSequenceCompleted is called when the whole three-segment path is done.
			TweenHandler.StartTween(
				container.gameObject,
				TweenHandler.TweenType.Path,
				new TweenHandler.PathArgs(
					properties,
					OnStopSequenceCompleted
				)
			);

			if (reelSounds != null)
			{
				reelSounds.OnReelStop();
			}
		}

		/// <summary>
		/// Lands on a chosen cell instead of cell 0; unlike StopReel it sets Stopping without
		/// checking the current state.
		/// </summary>
		public void StopReelAtIndex(int cellIndex)
		{
			container.CreateWinSymbolBuffer(cellIndex);
			spinState = SpinState.Stopping;
		}
	}
}
