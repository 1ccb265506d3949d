/*
 * Builds and drives a row of reels. Awake starts loading the reel prefab; once it arrives,
 * SetupReels makes numReels copies side by side, fills each copy's ReelSymbolContainer and
 * ReelSpinner from this object's settings, and raises reelContainerLoaded. SpinMachine starts
 * every spinner at once. StopMachine and StopMachineAtSymbols stop them reelDelay seconds apart,
 * so reel i stops after reelDelay * i. Spin and stop calls act only on reels already set up, since
 * the lists start empty.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotsReelContainer : SlotsBehavior
	{
		/// <summary>
		/// Z given to every reel's local position.
		/// </summary>
		private const int ReelSymbolContainerDepthOffset = -200;

		public delegate void ReelContainerLoadedHandler(SlotsReelContainer reelContainer);
		public event ReelContainerLoadedHandler reelContainerLoaded;

		public string reelAssetPrefabName;
		public int numReels;
		public float reelStartingOffset;
		public int reelVisibleCells;
		public float idealSymbolHeight;
		public float reelBounceAmount;
		public float reelBounceTime;
		public float reelSpeed;
		public List<int> validAnticipationReels;

		private SlotMachineInfo machineInfo;
		private List<ReelSpinner> spinList;
		private List<ReelSymbolContainer> reelSymbolContainerList;
		private int numSymbolWinAnimationsShown;

		public void Awake()
		{
			spinList = new List<ReelSpinner>();
			reelSymbolContainerList = new List<ReelSymbolContainer>();
			numSymbolWinAnimationsShown = 0;

			if (!string.IsNullOrEmpty(reelAssetPrefabName))
			{
				// With no prefab name, no reels are built and reelContainerLoaded is never raised.
				World.PrefabManager.LoadAsset(reelAssetPrefabName, OnReelAssetPrefabLoaded);
			}
		}

		private void OnDestroy()
		{
			reelContainerLoaded = null;
			spinList.Clear();
			reelSymbolContainerList.Clear();
		}

		public void SetMachineInfo(SlotMachineInfo machineInfo)
		{
			this.machineInfo = machineInfo;

			foreach (ReelSymbolContainer container in reelSymbolContainerList)
			{
				container.SetMachineInfo(machineInfo);
			}
		}

		public void SpinMachine()
		{
			numSymbolWinAnimationsShown = 0;

			foreach (ReelSpinner spinner in spinList)
			{
				spinner.StartReel();
			}
		}

		public void StopMachine(float reelDelay)
		{
			for (int i = 0; i < spinList.Count; i++)
			{
				ReelSpinner spinner = spinList[i];
				StartCoroutine(
					delegate
					{
						spinner.StopReel();
					},
					reelDelay * i
				);
			}
		}

		public void StopMachineAtSymbols(CheckableList targetSymbols, float reelDelay)
		{
			StopMachineAtSymbols(targetSymbols, reelDelay, 0);
		}

		public void StopMachineAtSymbols(CheckableList targetSymbols, float reelDelay, int offset)
		{
			for (int i = 0; i < spinList.Count; i++)
			{
				ReelSpinner spinner = spinList[i];
				// targetSymbols[i] is converted to an int and shifted by offset; reels past the
				// list's end stop at offset. Example: targets 3 and 7, offset 1 and three reels
				// give cells 4, 8 and 1.
				int cellIndex = (targetSymbols != null && i < targetSymbols.Count)
					? Convert.ToInt32(targetSymbols[i]) + offset
					: offset;

				StartCoroutine(
					delegate
					{
						spinner.StopReelAtIndex(cellIndex);
					},
					reelDelay * i
				);
			}
		}

		private void OnReelAssetPrefabLoaded(string assetPath, UnityEngine.Object asset)
		{
			GameObject prefab = asset as GameObject;

			if (prefab == null)
			{
				S3Debug.LogWarning("Unable to load reel asset: " + assetPath);
				return;
			}

			SetupReels(prefab);
		}

		private void SetupReels(GameObject reelPrefab)
		{
			for (int i = 0; i < numReels; i++)
			{
				GameObject reel = Instantiate(reelPrefab) as GameObject;
				reel.transform.parent = gameObject.transform;
				reel.transform.localScale = Vector3.one;
				reel.transform.rotation = Quaternion.identity;

				ReelSymbolContainer container = reel.GetComponent<ReelSymbolContainer>();
				// Set right after Instantiate and before the copy's Start runs, so
				// ReelSymbolContainer.Start reads these cell counts and heights.
				container.reelId = i;
				container.reelVisibleCells = reelVisibleCells;
				container.idealSymbolHeight = idealSymbolHeight;

				// x steps by reelWidth, read from the copy's own container: with offset -200 and
				// width 100, reels sit at -200, -100, 0 and so on.
				reel.transform.localPosition = new Vector3(reelStartingOffset + (i * container.reelWidth), 0.0f, ReelSymbolContainerDepthOffset);

				ReelSpinner spinner = reel.GetComponent<ReelSpinner>();
				spinner.container = container;
				spinner.reelSpeed = reelSpeed;
				spinner.reelSpeedMultiplier = 1.0f;
				spinner.bounceAmount = reelBounceAmount;
				spinner.bounceTime = reelBounceTime;

				reelSymbolContainerList.Add(container);
				spinList.Add(spinner);
			}

			// Raised once, after every reel is in both lists.
			if (reelContainerLoaded != null)
			{
				reelContainerLoaded(this);
			}
		}
	}
}
