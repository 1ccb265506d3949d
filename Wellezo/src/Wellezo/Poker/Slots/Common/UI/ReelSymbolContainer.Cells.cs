using System.Collections.Generic;
using UnityEngine;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI
{
	/// <summary>
	/// The reel's cells as its strip lays them out, and where the win symbols stand.
	/// </summary>
	public partial class ReelSymbolContainer
	{
		private void SetMachineType(GameInfo.MachineType machineType)
		{
			if (machineType.value != null)
			{
				SetMachineInfo(machineType.value);
			}
		}

		private void ClearSymbols()
		{
			symbols = new List<SlotMachineInfo.Symbol>();
			cellToSymbolIndexLookup = new List<int>();
			cellToSymbolBottomCellLookup = new List<int>();
		}

		/// <summary>
		/// The reel's strip (its symbols, each at its place) and, for each cell, the strip symbol over it and that
		/// symbol's first cell: the first cellCount cells are kept, then the strip is laid out round from the symbol
		/// at symbolIndex (counted round the strip), once and then as far again as the reel shows with its padding, so
		/// that a reel stopped at any of its symbols shows the ones after it; a symbol is over as many cells as it is
		/// high.
		/// </summary>
		private void BuildSymbolCellMappings(int startCell, int symbolIndex, out List<SlotMachineInfo.Symbol> stripSymbols, out List<int> cellToSymbolIndex, out List<int> cellToSymbolBottomCell, int reelSetIndex, int cellCount = 0)
		{
			stripSymbols = ReelStrip();
			cellToSymbolIndex = cellToSymbolIndexLookup.GetRange(0, cellCount);
			cellToSymbolBottomCell = cellToSymbolBottomCellLookup.GetRange(0, cellCount);
			for (int n = 0; n < stripSymbols.Count + reelVisibleCells + ReelSpinBufferCellPadding * 2; n++)
			{
				int index = (symbolIndex + n) % stripSymbols.Count;
				int bottomCell = cellToSymbolIndex.Count;
				for (int cell = 0; cell < Mathf.Max(1, stripSymbols[index].CellHeight); cell++)
				{
					cellToSymbolIndex.Add(index);
					cellToSymbolBottomCell.Add(bottomCell);
				}
			}
		}

		/// <summary>
		/// This reel's symbols as the machine lists them; a reel without any shows a blank.
		/// </summary>
		private List<SlotMachineInfo.Symbol> ReelStrip()
		{
			List<SlotMachineInfo.Symbol> strip = new List<SlotMachineInfo.Symbol>();
			List<string> names = reelId < machineInfo.reels.Count ? machineInfo.reels[reelId].symbols : new List<string>();
			foreach (string name in names)
			{
				SlotMachineInfo.Symbol symbol = machineInfo.symbols.Find(s => s.symbolName == name) ?? new SlotMachineInfo.Symbol { symbolName = name, height = 1 };
				strip.Add(symbol.At(strip.Count));
			}
			if (strip.Count == 0)
			{
				strip.Add(new SlotMachineInfo.Symbol { symbolName = Blank, height = 1 });
			}
			return strip;
		}

		/// <summary>
		/// How far the win symbols are still above their place on the reel (below it once they have passed it).
		/// </summary>
		public float GetWinPositionOffset()
		{
			return winBufferGameObjectCachedTransform.localPosition.y;
		}

		/// <summary>
		/// How far the win symbols passed their place when the reel stopped (negative), which the reel bounces back by.
		/// </summary>
		public float GetWinPositionDelta()
		{
			return GetWinPositionOffset();
		}
	}
}
