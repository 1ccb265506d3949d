/*
 * Runs one spin across every ReelSpinner under this object. Start collects the spinners. SpinReels
 * starts them one after another. StopReels or AnticipationStopReels stop them the same way and
 * subscribe each reel's OnReelStopped. OnReelsStopped counts the reports; once the count reaches
 * the number of spinners it clears isSpinning and sends FINISHED to spinHandlerFsm through Finish.
 * Start must run before any spin or stop call, since every one of them reads spinners. With no
 * spinners found, those calls send FINISHED at once.
 */
using System;
using System.Collections.Generic;

using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox.Packets.Response;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class ReelSpinHandler : SlotsBehavior, ISpinHandler
	{
		private const string FinishedEvent = "FINISHED";

		/// <summary>
		/// Filled once in Start from this object's children, so reels added afterwards are not
		/// driven.
		/// </summary>
		private ReelSpinner[] spinners;
		public PlayMakerFSM spinHandlerFsm;
		/// <summary>
		/// Reel numbers counted from 1: the reel at array index i is listed as i + 1.
		/// </summary>
		public List<int> anticipationReels;

		/// <summary>
		/// Reset by SpinReels and raised once per OnReelsStopped call; compared against
		/// spinners.Length to tell when the whole spin is done.
		/// </summary>
		private int numStoppedSpinners;
		/// <summary>
		/// Seconds before a reel's scheduled stop at which AnticipationStopReels halves that reel's
		/// speed.
		/// </summary>
		private float anticipationDelay;
		private float anticipationSpeedMultiplier;

		public override void Start()
		{
			base.Start();
			spinners = gameObject.GetComponentsInChildren<ReelSpinner>();
			
			S3Debug.Assert(spinHandlerFsm != null, "Missing fsm on ReelSpinHandler", ErrorTracker.DoNothing);
			
			numStoppedSpinners = 0;
		}
		
		public void SetSpinSpeedMultiplier(float mult)
		{
			S3Debug.Assert(spinners != null, "Missing spinners on ReelSpinHandler", ErrorTracker.DoNothing);
			
			foreach (ReelSpinner spinner in spinners)
			{
				// Overwritten on anticipation reels by the 0.5 and 0.25 that AnticipationStopReels
				// sets.
				spinner.reelSpeedMultiplier = mult;
			}
		}
		
		public void SetAnticipationDelay(float delay)
		{
			anticipationDelay = delay;
		}
		
		public void SetAnticipationSpeedMultiplier(float mult)
		{
			anticipationSpeedMultiplier = mult;
		}
		
		public bool isSpinning { get; private set; }

		/// <summary>
		/// True when the reels listed for anticipation slow down before they stop.
		/// </summary>
		public bool CheckAnticipation()
		{
			return anticipationReels != null && anticipationReels.Count > 0;
		}

		public void SpinReels(float inDelay)
		{
			int i;
			float reelSpinDelay;

			S3Debug.Assert(spinners != null, "Missing spinners on ReelSpinHandler", ErrorTracker.DoNothing);
			
			if(spinners.Length == 0)
			{
				S3Debug.LogWarning("No ReelSpinners found. Unable to spin.");
				Finish(0.0);
				return;
			}
			
			numStoppedSpinners = 0;
			isSpinning = true;
			reelSpinDelay = 0.15f;
			
			// Start the reel spin.
			for (i = 0; i < spinners.Length; i++)
			{
				if (spinners[i] == null)
				{
					S3Debug.LogWarning("[ReelSpinHandler] Spin is missing reel spinners!");
					continue;
				}
				
				ReelSpinner spinner = spinners[i];
				// Reels start 0.15 s apart: with inDelay 1 and five reels they start at 1.0, 1.15,
				// 1.3, 1.45 and 1.6 s. A null entry is skipped but keeps its slot in the timing.
				StartCoroutine(
					delegate
					{
						spinner.StartReel();
					},
					inDelay + (reelSpinDelay * i)
				);
			}
		}
		
		public void StopReels(float inDelay)
		{
			int i;
			float reelStopDelay;

			S3Debug.Assert(spinners != null, "Missing spinners on ReelSpinHandler", ErrorTracker.DoNothing);
			
			if(spinners.Length == 0)
			{
				S3Debug.LogWarning("No ReelSpinners found. Unable to stop.");
				Finish(0.0);
				return;
			}
			
			reelStopDelay = 0.15f;
			
			for (i = 0; i < spinners.Length; i++)
			{
				if (spinners[i] == null)
				{
					S3Debug.LogWarning("[ReelSpinHandler] Spin is missing reel spinners!");
					continue;
				}
				
				ReelSpinner spinner = spinners[i];
				StartCoroutine(
					delegate
					{
						// Subscribed only when the stop is issued; OnReelsStopped removes itself
						// again, so each reel counts once per stop.
						spinner.OnReelStopped += OnReelsStopped;
						spinner.StopReel();
					},
					inDelay + (reelStopDelay * i)
				);
			}
		}

		/// <summary>
		/// Stops like StopReels, but each listed reel drops to half speed anticipationDelay seconds
		/// early, then stops at quarter speed. Example: inDelay 2, anticipationDelay 1, index 2
		/// listed as 3: it slows at 1.3 s and stops at 2.3 s. anticipationReels must not be null
		/// here.
		/// </summary>
		public void AnticipationStopReels(float inDelay)
		{
			int i;
			float reelStopDelay;

			S3Debug.Assert(spinners != null, "Missing spinners on ReelSpinHandler", ErrorTracker.DoNothing);
			
			if(spinners.Length == 0)
			{
				S3Debug.LogWarning("No ReelSpinners found. Unable to stop.");
				Finish(0.0);
				return;
			}
			
			reelStopDelay = 0.15f;
			
			for (i = 0; i < spinners.Length; i++)
			{
				if (spinners[i] == null)
				{
					S3Debug.LogWarning("[ReelSpinHandler] Spin is missing reel spinners!");
					continue;
				}

				ReelSpinner spinner = spinners[i];
				if (!anticipationReels.Contains(i+1))
				{
					StartCoroutine(
						delegate
						{
							spinner.OnReelStopped += OnReelsStopped;
							spinner.StopReel();
						},
						inDelay + (reelStopDelay * i)
					);
				}
				else
				{
					StartCoroutine(
						delegate
						{
						spinner.reelSpeedMultiplier = 0.5f;
						},
						(inDelay - anticipationDelay + (reelStopDelay * i))
					);

					StartCoroutine(
						delegate
						{
							// OnAnticipationStop plays the slow-reel sound once and unsubscribes
							// itself; OnReelsStopped still counts this reel toward the finish.
							spinner.OnReelStopped += OnAnticipationStop;
							spinner.OnReelStopped += OnReelsStopped;
							spinner.reelSpeedMultiplier = 0.25f;
							spinner.StopReel();
						},
						(inDelay + (reelStopDelay * i))
					);
				}
			}
		}

		/// <summary>
		/// The reels are done: after the delay the spin handler's FSM hears it finished.
		/// </summary>
		private void Finish(double delay)
		{
			StartCoroutine(delegate { spinHandlerFsm.SendEvent(FinishedEvent); }, (float)delay);
		}

		private void OnAnticipationStop(ReelSpinner spinner)
		{
			spinner.OnReelStopped -= OnAnticipationStop;
			Game.Audio.Play(Game.SlotsResources.ReelSlow);
		}
		
		private void OnReelsStopped(ReelSpinner spinner)
		{
			spinner.OnReelStopped -= OnReelsStopped;
			
			numStoppedSpinners++;
			// Reaching the spinner count means every reel reported; isSpinning is cleared before
			// FINISHED is scheduled.
			if (numStoppedSpinners >= spinners.Length)
			{
				isSpinning = false;
				Finish(0.0);
			}
		}
	}
}
