using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Core.Util;



namespace Wellezo.Poker.Slots.Common.UI
{
	public partial class ReelSymbolContainer : SlotsBehavior
	{
		public const string Blank = "blank";
		public const string SymbolLockType = "SYMBOL";

		private const int ReelSymbolDepth = -190;
		private const int ReelSpinBufferCellPadding = 2;
		private const int ReelSpinBufferSizeMultiplier = 2;

		private static readonly Regex BasicPattern = new Regex(@"^(.*?)(\d{1,3})$");

		public delegate void SpinComplete();
		public event SpinComplete notifySpinComplete;

		private struct SymbolData
		{
			public float y;
			public string name;
			public int cellHeight;
		}
		
		public int reelId;
		public float reelWidth;
		public float reelHeight;
		public float reelCenterPosition;
		public int reelVisibleCells;
		public float idealSymbolHeight;
		public string superStackSymbolName;

		private Transform cachedTransform;
		private GameObject spinBufferGameObject;
		private Transform spinBufferGameObjectCachedTransform;
		private GameObject winBufferGameObject;
		private Transform winBufferGameObjectCachedTransform;
		
		private float halfIdealSymbolHeight;
		private float reelTopPosition;
		private float reelCutoff;
		
		private List<SlotMachineInfo.Symbol> symbols;
		private List<ReelSymbol> winSymbolBuffer;
		private LinkedList<ReelSymbol> spinSymbolBuffer;
		private Dictionary<int, ReelSymbol> lockedSymbols;
		private List<int> cellToSymbolIndexLookup;
		private List<int> cellToSymbolBottomCellLookup;
		private SlotMachineInfo machineInfo;
		private bool usesBlankSymbols;
		private bool stopping;
		private bool hasBeenDestroyed;
		
		private SymbolData topSymbol;
		private SymbolData winSymbol;

		public void Awake()
		{
			cachedTransform = transform;
			
			usesBlankSymbols = false;
			
			machineInfo = null;
			symbols = new List<SlotMachineInfo.Symbol>();
		}
		
		public override void Start()
		{
			base.Start();
			Transform spinBufferTransform;
			Transform winBufferTransform;
			
			halfIdealSymbolHeight = idealSymbolHeight / 2.0f;			
			cellToSymbolIndexLookup = new List<int>(new int[reelVisibleCells + 4]);
			cellToSymbolBottomCellLookup = new List<int>(new int[reelVisibleCells + 4]);
			
			spinSymbolBuffer = new LinkedList<ReelSymbol>();
			winSymbolBuffer = new List<ReelSymbol>();
			
			lockedSymbols = new Dictionary<int, ReelSymbol>();

			spinBufferGameObject = new GameObject("Spin Buffer Container");
			spinBufferGameObject.layer = gameObject.layer;
			
			// Add the spin buffer object as a child
			spinBufferTransform = spinBufferGameObject.transform;
			spinBufferTransform.parent = cachedTransform;
			spinBufferTransform.localPosition = Vector3.zero;
			spinBufferTransform.localRotation = Quaternion.identity;
			spinBufferTransform.localScale = Vector3.one;
			spinBufferGameObjectCachedTransform = spinBufferGameObject.transform;
			
			winBufferGameObject = new GameObject("Win Buffer Container");
			winBufferGameObject.layer = gameObject.layer;
			
			winBufferTransform = winBufferGameObject.transform;
			winBufferTransform.parent = cachedTransform;
			winBufferTransform.localPosition = Vector3.zero;
			winBufferTransform.localRotation = Quaternion.identity;
			winBufferTransform.localScale = Vector3.one;
			winBufferGameObjectCachedTransform = winBufferGameObject.transform;
			
			reelHeight = idealSymbolHeight * reelVisibleCells;
			
			reelCutoff = reelTopPosition - reelHeight;			
			
			InitSymbolPool();
			
			SetMachineType(GameInfo.Type);
			GameInfo.Type.RegisterEventHandler(OnMachineTypeChanged);

			BoxCollider cachedBoxCollider = gameObject.GetComponent<BoxCollider>();
			if (cachedBoxCollider != null)
			{
				cachedBoxCollider.size = new Vector3(reelWidth, reelHeight, 1.0f);
			}
		}

		public void OnDestroy()
		{
			// verify we've cleaned everything up
			if (!hasBeenDestroyed)
			{
				List<ReelSymbol> reclaimedSymbols = new List<ReelSymbol>();
				foreach (SlotMachineInfo.Symbol currentSymbol in symbols)
				{
					ObjectPool pool = ObjectPool.pools[currentSymbol.Name];

					List<ReelSymbol> reelSymbols = new List<ReelSymbol>();
						
					foreach(ReelSymbol reelSymbol in spinSymbolBuffer)
					{
						reelSymbols.Add(reelSymbol);
					}

					foreach (ReelSymbol reelSymbol in winSymbolBuffer)
					{
						reelSymbols.Add(reelSymbol);
					}

					foreach (ReelSymbol reelSymbol in lockedSymbols.Values)
					{
						reelSymbols.Add(reelSymbol);
					}
						
					foreach (ReelSymbol reelSymbol in reelSymbols)
					{
						if (reelSymbol.symbolName == currentSymbol.Name && !reclaimedSymbols.Contains(reelSymbol))
						{
							reclaimedSymbols.Add(reelSymbol);
							pool.ReclaimObject(reelSymbol.gameObject);
						}
					}
				}
				hasBeenDestroyed = true;
				GameInfo.Type.UnregisterEventHandler(OnMachineTypeChanged);
			}
		} // OnDestroy

		private void OnMachineTypeChanged(SlotMachineInfo oldMachineInfo, SlotMachineInfo newMachineInfo)
		{
			SetMachineInfo(newMachineInfo);
		}
		
		public void SetMachineInfo(SlotMachineInfo machineInfo)
		{
			// Clear out old previous symbol textures
			ClearBuffers();
			
			this.machineInfo = machineInfo;

			// Clear out winning sequence of symbols, we'll reset that later.
			winSymbol.name = string.Empty;
			winSymbol.y = 0.0f;
			winSymbol.cellHeight = 0;
			
			// Locate the first symbol in the new symbol stream
			ClearSymbols();

			// Grab the actual reeltype for this reel
			int symbolIndex = machineInfo.ReelSets[0].Stops[reelId];

			BuildSymbolCellMappings(0, symbolIndex, out symbols, out cellToSymbolIndexLookup, out cellToSymbolBottomCellLookup, machineInfo.ReelSets[machineInfo.CurrentReelSet].Index);
		}
		
		private void ClearBuffers()
		{
			int i = 0;
			List<ReelSymbol> symbols = new List<ReelSymbol>();

			foreach (ReelSymbol spinSymbol in spinSymbolBuffer)
			{
				symbols.Add(spinSymbol);
			}
			
			foreach (ReelSymbol symbol in symbols)
			{
				symbol.transform.parent = null;
				symbol.gameObject.SetActive(false);
				
				World.Pool.ReclaimObject(symbol.gameObject);
			}
			
			// Rotate spin symbols and clear win symbols
			while (spinSymbolBuffer.Count > 0)
			{
				spinSymbolBuffer.RemoveFirst();
			}

			for (i = 0; i < winSymbolBuffer.Count; ++i)
			{
				winSymbolBuffer[i].gameObject.SetActive(false);
				World.Pool.ReclaimObject(winSymbolBuffer[i].gameObject);
			}
			
			winSymbolBuffer.Clear();
			
			// Hide the reel and turn it on when we're ready to show
			gameObject.SetActive(false);
		}
		
		private void InitSymbolPool()
		{
			int i = 0;
			ObjectPool pool;
			
			int count = (reelVisibleCells + 2) * 2;
			
			// cache the symbols we need
			foreach (SlotMachineInfo.Symbol symbol in symbols)
			{
				pool = ObjectPool.pools[symbol.Name];
				
				for (i = 0; i < count; ++i)
				{
					pool.AddObject(delegate(GameObject prefab)
					{
						ObjectPool prefabPool = ObjectPool.pools[prefab.name];
						prefabPool.AddObject(prefab);
					}, false);
				}
			}
		}
		
		private void AddSymbolToBuffer(SlotMachineInfo.Symbol symbol, bool usingSpinBuffer)
		{
			DefaultPrefabLoadedHandler onSymbolLoaded = delegate(GameObject symbolInstance)
			{
				ReelSymbol reelSymbol = symbolInstance.GetComponent<ReelSymbol>();
				reelSymbol.height = idealSymbolHeight;
				reelSymbol.cellHeight = symbol.CellHeight;

				symbolInstance.SetActive(true);

				Transform reelSymbolTransform = symbolInstance.transform;
				
				// Add the symbol as a child of the symbol container (this gameObject)	
				symbolInstance.transform.parent = usingSpinBuffer ? spinBufferGameObjectCachedTransform : winBufferGameObjectCachedTransform;
				
				// Position the new symbol at the correct place in the container
				reelSymbolTransform.localPosition = new Vector3(0.0f, (symbol.Index - 1) * idealSymbolHeight, 0.0f);
				reelSymbolTransform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f); //symbol rotation
				reelSymbolTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f); //symbol size
				
				reelSymbol.symbolName = reelSymbol.sprite.spriteName;				
				
				if (!usingSpinBuffer)
				{
					winSymbolBuffer.Add(reelSymbol);
				}
				else
				{
					spinSymbolBuffer.AddLast(reelSymbol);
				}
			};

			ObjectPool pool = ObjectPool.pools[symbol.Name];
			pool.GetInstance(onSymbolLoaded, true);
		} // AddSymbolToBuffer
	
		public void CreateSpinSymbolBuffer()
		{
			int numCellsNeeded = reelVisibleCells + (ReelSpinBufferCellPadding * 2);

			int numSymbolsNeeded = 0;
			int accumHeight = 0;
			for (int i = 0; i < numCellsNeeded; i++)
			{
				++numSymbolsNeeded;

				if (i >= cellToSymbolIndexLookup.Count)
				{
					// Calculate out how much more we need to pad the current view of symbols
					// to make sure that the new symbol fits
					int symIndex = i % symbols.Count;
					int symbolHeight = symbols[symIndex].CellHeight;

					numCellsNeeded += (symbolHeight - 1);
				}
				else
				{
					accumHeight += symbols[cellToSymbolIndexLookup[i]].CellHeight;
					if (accumHeight >= numCellsNeeded)
					{
						break;
					}
				}
			}

			int totalSymbols = numSymbolsNeeded * ReelSpinBufferSizeMultiplier;
			// fill the spin strip with some random symbols
			while (cellToSymbolIndexLookup.Count < totalSymbols)
			{
				List<SlotMachineInfo.Symbol> symbols;

				BuildSymbolCellMappings(
					cellToSymbolIndexLookup.Count - 1,
					Random.Range(0, 20),
					out symbols,
					out cellToSymbolIndexLookup,
					out cellToSymbolBottomCellLookup,
					machineInfo.ReelSets[machineInfo.CurrentReelSet].Index,
					cellToSymbolIndexLookup.Count
				);
			}

			stopping = false;

			var count = 0;
			var newCount = 0;
			for (var i = 0; i < totalSymbols; ++i)
			{
				if (i >= spinSymbolBuffer.Count)
				{
					var newIndex = i % symbols.Count;

					AddSymbolToBuffer(symbols[newIndex], true);
					if (count >= 1)
					{
						++newCount;
					}
				}
				else
				{
					++count;
				}
			}

			S3Debug.Log("[" + reelId + "] spin symbols found=" + count + " made=" + newCount);
		}
		
		// This creates a buffer in anticipation that we will soon be spinning
		// In other words, this creats a buffer for a spin to stop in
		// We will later use these symbols tobuild the winSymbolBuffer for the current winning symbol
		// The current winning symbol index is passed in
		public void CreateWinSymbolBuffer(int stopCellIndex)
		{
			int numCellsNeeded = reelVisibleCells + (ReelSpinBufferCellPadding * 2);

			int numSymbolsNeeded = 0;
			int accumHeight = 0;
			for (int i = 0; i < numCellsNeeded; i++)
			{
				++numSymbolsNeeded;

				if (i >= cellToSymbolIndexLookup.Count)
				{
					// Calculate out how much more we need to pad the current view of symbols
					// to make sure that the new symbol fits
					int symIndex = i % symbols.Count;
					int symbolHeight = symbols[symIndex].CellHeight;

					numCellsNeeded += (symbolHeight - 1);
				}
				else
				{
					accumHeight += symbols[cellToSymbolIndexLookup[i]].CellHeight;
					if (accumHeight >= numCellsNeeded)
					{
						break;
					}
				}
			}

			int updatedStopIndex = stopCellIndex + (numSymbolsNeeded - 2);
			// fill the spin strip with some random symbols
			while (cellToSymbolIndexLookup.Count < updatedStopIndex)
			{
				List<SlotMachineInfo.Symbol> symbols;

				BuildSymbolCellMappings(
					cellToSymbolIndexLookup.Count - 1,
					Random.Range(0, 20),
					out symbols,
					out cellToSymbolIndexLookup,
					out cellToSymbolBottomCellLookup,
					machineInfo.ReelSets[machineInfo.CurrentReelSet].Index,
					cellToSymbolIndexLookup.Count
				);
			}
			
			var j = 0;
			for (var i = stopCellIndex; j < numSymbolsNeeded; ++i, ++j)
			{
				var offsetInWinCells = (i > updatedStopIndex) ? (i - numCellsNeeded) : i;
			
				var symIndex = ((offsetInWinCells < 0)
					? cellToSymbolIndexLookup[cellToSymbolIndexLookup.Count - 1]
					: (offsetInWinCells >= cellToSymbolIndexLookup.Count)
						? cellToSymbolIndexLookup[0]
						: cellToSymbolIndexLookup[offsetInWinCells]);

				AddSymbolToBuffer(symbols[symIndex], false);						
			}

			SnapWinSymbolsToCellGrid();
			S3Debug.Log("Winning symbol for reel " + reelId + " is " + winSymbolBuffer[ReelSpinBufferCellPadding].symbolName);
		}

		
		private void TranslateWinSymbols(float delta)
		{
			S3Debug.Log(winSymbolBuffer.Count + " win symbols");
			
			// Move the win symbols
			foreach (ReelSymbol symbol in winSymbolBuffer)
			{
				TweenHandler.CancelTweens(symbol.gameObject);
				
				Transform symbolTransform = symbol.transform;
				Vector3 symbolLocalPos = symbolTransform.localPosition;
				symbolTransform.localPosition = new Vector3(symbolLocalPos.x, symbolLocalPos.y - delta, symbolLocalPos.z);
			}	
		}
		
		// simply translate all symbols by the specified amount
		public void TranslateSymbols(float delta)
		{
			Vector3 newWinPosition = winBufferGameObjectCachedTransform.localPosition;
			newWinPosition.y -= delta;
			winBufferGameObjectCachedTransform.localPosition = newWinPosition;

			Vector3 newSpinPosition = spinBufferGameObjectCachedTransform.localPosition;
			newSpinPosition.y -= delta;
			spinBufferGameObjectCachedTransform.localPosition = newSpinPosition;
			CullSpinBufferSymbols();
		}

		private void SnapWinSymbolsToCellGrid()
		{
			// Move the win buffer to align with the grid of the spin symbols
			Vector3 localPos = winBufferGameObjectCachedTransform.localPosition;
			localPos.y = (ReelSpinBufferCellPadding * idealSymbolHeight);
			winBufferGameObjectCachedTransform.localPosition = localPos;
		}
		
		// Cull the spin symbols that we no longer need as they pass beyond
		// the displayed reel area
		private void CullSpinBufferSymbols()
		{
			while (spinSymbolBuffer.Count > 0)
			{
				ReelSymbol symbol = spinSymbolBuffer.First.Value;
				double translatedOffset = spinBufferGameObjectCachedTransform.localPosition.y + symbol.transform.localPosition.y;

				// Check to see if this symbol is beyond the range of the visible reel area
				// If so, add it back to the queue to be reused
				// Also remove next item in symbol CB because we are going to have more after this guy being
				if (translatedOffset < reelCutoff)
				{
					spinSymbolBuffer.RemoveFirst();

					symbol.gameObject.SetActive(false);
					symbol.transform.parent = null;
					
					World.Pool.ReclaimObject(symbol.gameObject);

					// No more symbols are slid beyond the cutoff, we've culled properly
					if(spinSymbolBuffer.Count <= 0)
					{
						break;
					}
				}
				else
				{
					break;
				}
			}
			
			while (winSymbolBuffer.Count > 0)
			{
				double translatedOffset = winBufferGameObjectCachedTransform.localPosition.y + winSymbolBuffer[0].transform.localPosition.y;
				if (translatedOffset < reelCutoff)
				{
					winSymbolBuffer[0].gameObject.SetActive(false);
					
					World.Pool.ReclaimObject(winSymbolBuffer[0].gameObject);
					winSymbolBuffer.RemoveAt(0);
				}
				else
				{
					break;
				}
			}
		}
		
		// resets are needed otherwise floating point precision will screw you over!
		private void ResetSymbols()
		{
			const int maxSymbolsOffScreen = 5;
			
			// Reset the spin symbols and move them onto the visible reel area. This is called on
			// any spins that have reached a symbol close to the ending win position
			int removalCount;
			Vector3 localPos;
			ReelSymbol symbol;
			
			// Make sure that these are empty, in the rare case they aren't, they will be removed afterwards
			TweenHandler.CancelTweens(spinBufferGameObject);

			// Add the reset buffer after culling the symbols which are overtaken by the last symbol
			// If this wasn't done, some painting issues with the symbols would be seen
			localPos = spinBufferGameObjectCachedTransform.localPosition;
			localPos.y -= winBufferGameObjectCachedTransform.localPosition.y;
			localPos.y = localPos.y % idealSymbolHeight;
			spinBufferGameObjectCachedTransform.localPosition = localPos;

			removalCount = 0;
			while (removalCount < spinSymbolBuffer.Count)
			{
				symbol = spinSymbolBuffer.First.Value;
				double translatedOffset = spinBufferGameObjectCachedTransform.localPosition.y + symbol.transform.localPosition.y;
				if (translatedOffset < reelCutoff)
				{
					spinSymbolBuffer.RemoveFirst();
					symbol.gameObject.SetActive(false);
					World.Pool.ReclaimObject(symbol.gameObject);
				}
				else
				{
					removalCount = spinSymbolBuffer.Count;
					break;
				}
			}

			// We removed off excess symbols, safe to completely clear anything offscreen by this point
			// Top length check is so we know we always have at least something
			while (winSymbolBuffer.Count > maxSymbolsOffScreen &&
				winSymbolBuffer.Count > removalCount)
			{
				ReelSymbol symbolA = winSymbolBuffer[0];
				S3Debug.Log("Cut off symbol because its parent tween completed off screen " + symbolA.symbolName);
				symbolA.gameObject.SetActive(false);
				World.Pool.ReclaimObject(symbolA.gameObject);
				winSymbolBuffer.RemoveAt(0);
				
				if (spinSymbolBuffer.Count > 0)
				{
					ReelSymbol symbolB = spinSymbolBuffer.First.Value;
					double translatedSymbolOffset = spinBufferGameObjectCachedTransform.localPosition.y + symbolB.transform.localPosition.y;
					S3Debug.Log("Symbol At " + translatedSymbolOffset + " with no tween is " + symbolB.name);
					symbolB.gameObject.SetActive(false);
					World.Pool.ReclaimObject(symbolB.gameObject);
					spinSymbolBuffer.RemoveFirst();
				}
			}
			
			stopping = false;
		}
		
		public void ExpandSymbols()
		{
			DefaultPrefabLoadedHandler onExpandContainer = delegate(GameObject symbol)
			{
				ReelSymbol rSymbol = symbol.GetComponent<ReelSymbol>();
				
				symbol.SetActive(true);
				symbol.transform.parent = gameObject.transform;
				symbol.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				symbol.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f); //symbol rotation
				symbol.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); //symbol size
				
				rSymbol.sprite.spriteName = rSymbol.symbolName;
				rSymbol.sprite.width = (int)reelWidth;				
				winSymbolBuffer.Add(rSymbol);
			};
			
			// before we expand, we need to de-instantiate our win symbol buffers
			foreach (ReelSymbol symbol in winSymbolBuffer)
			{
				World.Pool.ReclaimObject(symbol.gameObject);
			}
			
			winSymbolBuffer.Clear();
			
			foreach (SlotMachineInfo.Symbol currentSymbol in symbols)
			{
				ObjectPool pool = ObjectPool.pools[currentSymbol.Name];
				pool.GetInstance(onExpandContainer, true);
			}
		}

		public void LockSymbol(int lockIndex)
		{
			if (lockedSymbols.ContainsKey(lockIndex) == false)
			{
				SlotMachineInfo.Symbol primarySymbolForCell = symbols[cellToSymbolIndexLookup[lockIndex]];

				for (int i = 0; i < cellToSymbolIndexLookup.Count; i++)
				{
					if (cellToSymbolIndexLookup[i] == cellToSymbolIndexLookup[lockIndex]
						&& symbols[cellToSymbolIndexLookup[i]].Type == primarySymbolForCell.Type)
					{
						SlotMachineInfo.Symbol lockedSymbol = symbols[cellToSymbolIndexLookup[i]];

						ReelSymbol lockedReelSymbol = null;
						foreach (ReelSymbol winSymbol in winSymbolBuffer)
						{
							if (lockedSymbol.Name == winSymbol.symbolName)
							{
								lockedReelSymbol = winSymbol;
								winSymbolBuffer.Remove(winSymbol);
								break;
							}
						}

						if (lockedReelSymbol == null)
						{
							foreach (ReelSymbol spinSymbol in spinSymbolBuffer)
							{
								if (lockedSymbol.Name == spinSymbol.symbolName
									&& spinSymbol.transform.localPosition.y >= reelCutoff
									&& spinSymbol.transform.localPosition.y <= reelHeight)
								{
									lockedReelSymbol = spinSymbol;
									spinSymbolBuffer.Remove(spinSymbol);
									break;
								}
							}
						}

						if (lockedReelSymbol != null)
						{
							lockedReelSymbol.Lock();
							lockedSymbols.Add(i, lockedReelSymbol);
						}
						else
						{
							S3Debug.LogWarning(string.Format("Trying to lock & transfer a symbol that was not found in the active symbols.  reel=\"{0}\" symbol=\"{1}\".  trying to use prime locked cell to transfer.", reelId, lockedSymbol.Name));
							
							if (lockedSymbols.ContainsKey(lockIndex) == true)
							{
								lockedSymbols.Add(i, lockedSymbols[lockIndex]);
							}
							else
							{
								S3Debug.LogError(string.Format("Trying to lock & transfer a symbol that was not found in the active symbols and the prime locked cell could not be found.  reel=\"{0}\" symbol=\"{1}\" cell=\"{2}\" prime_cell=\"{3}\" sequence=[{4}].  bad stuff.  injecting an emergency symbol of type {5}.",
									reelId, 
									lockedSymbol.Name,
									i,
									lockIndex,
									string.Join(",", CheckableList.IntToStringList(cellToSymbolIndexLookup).ToArray()),
									symbols[cellToSymbolIndexLookup[lockIndex]].Name));
									
									ReelSymbol recoveredReelSymbol = primarySymbolForCell.GetGameObject().GetComponent<ReelSymbol>();
									recoveredReelSymbol.height = primarySymbolForCell.CellHeight * idealSymbolHeight;
									recoveredReelSymbol.symbolName = recoveredReelSymbol.sprite.spriteName;

									lockedSymbols.Add(i, recoveredReelSymbol);
							}

							lockedReelSymbol = lockedSymbols[i];
						}
						
						lockedReelSymbol.transform.parent = null;
						lockedReelSymbol.transform.parent = transform;
						lockedReelSymbol.transform.localPosition = new Vector3(0.0f, reelHeight - (i * idealSymbolHeight), 0.0f);
					}
				}
			}
		}

		public void UnlockSymbol(int index)
		{
			if (lockedSymbols.ContainsKey(index))
			{
				foreach (ReelSymbol symbol in winSymbolBuffer)
				{
					if (symbol == lockedSymbols[index])
					{
						symbol.transform.parent = null;
						winSymbolBuffer.Remove(symbol);
						break;
					}
				}

				ReelSymbol unlockedSymbol = lockedSymbols[index];
				lockedSymbols.Remove(index);
				if (!lockedSymbols.ContainsValue(unlockedSymbol))
				{
					unlockedSymbol.Unlock();
					unlockedSymbol.transform.parent = null;
					World.Pool.ReclaimObject(unlockedSymbol.gameObject);
				}
			}
		}

		public void UnlockAllSymbols()
		{
			List<int> reserveLockedSymbols = new List<int>();
			List<ReelSymbol> reclaimedLockedSymbols = new List<ReelSymbol>();

			foreach (KeyValuePair<int, ReelSymbol> lockedSymbol in lockedSymbols)
			{
				if (lockedSymbol.Value.isBonus == false)
				{
					reserveLockedSymbols.Add(lockedSymbol.Key);
					lockedSymbol.Value.transform.parent = null;
					winSymbolBuffer.Remove(lockedSymbol.Value);
					
					if (!reclaimedLockedSymbols.Contains(lockedSymbol.Value))
					{
						reclaimedLockedSymbols.Add(lockedSymbol.Value);
						lockedSymbol.Value.Unlock();
						World.Pool.ReclaimObject(lockedSymbol.Value.gameObject);
					}
				}
			}

			foreach (int reserveLockedSymbol in reserveLockedSymbols)
			{
				lockedSymbols.Remove(reserveLockedSymbol);
			}
		}

		protected void Populate(SlotMachineInfo info)
		{
			
		}
	}
}
