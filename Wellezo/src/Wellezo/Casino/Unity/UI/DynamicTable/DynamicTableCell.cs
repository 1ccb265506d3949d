using System.Collections.Generic;
using UnityEngine;

using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI.DynamicTable;

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	public class DynamicTableCell : Behavior
	{
		/// <summary>
		/// The data index for the cell. This index should
		/// not be used for indexing into any collections, as
		/// it will probably not correspond to the index into
		/// a view collection. Rather, this index is a global 
		/// index, and relates the cell to its dictionary 
		/// entry within the original parent collection view.
		/// </summary>
		[HideInInspector]
		public int dataIndex;

		/// <summary>
		/// The row the cell shows now.
		/// </summary>
		public CheckableDictionary CellData { get; private set; }

		/// <summary>
		/// The cell's selection, on the same object.
		/// </summary>
		public DynamicTableCellSelection CellSelection
		{
			get { return GetComponent<DynamicTableCellSelection>(); }
		}

		/// <summary>
		/// Raised when the cell's selection selects it.
		/// </summary>
		public event DynamicTableCellSelection.DynamicTableCellEvent CellSelectedEvent
		{
			add { CellSelection.cellSelected += value; }
			remove { CellSelection.cellSelected -= value; }
		}

		/// <summary>
		/// Raised when the cell's selection deselects it.
		/// </summary>
		public event DynamicTableCellSelection.DynamicTableCellEvent CellDeselectedEvent
		{
			add { CellSelection.cellDeselected += value; }
			remove { CellSelection.cellDeselected -= value; }
		}

		/// <summary>
		/// Inits the with dictionary.
		/// </summary>
		/// <param name="dictionary">Dictionary.</param>
		public void InitWithDictionary(CheckableDictionary dictionary)
		{
			BroadcastDictionaryUpdate(dictionary);
		}
		
		/// <summary>
		/// Resets the cell with dictionary.
		/// </summary>
		/// <param name="dictionary">Dictionary.</param>
		public void ResetWithDictionary(CheckableDictionary dictionary)
		{
			BroadcastDictionaryUpdate(dictionary);
		}
		
		/// <summary>
		/// Broadcasts the dictionary update. The default implementation
		/// does not do anything.
		/// </summary>
		/// <param name="dictionary">Dictionary.</param>
		private void BroadcastDictionaryUpdate(CheckableDictionary dictionary)
		{
			CellData = dictionary;
			Broadcast(dictionary);
		}
	}
}
