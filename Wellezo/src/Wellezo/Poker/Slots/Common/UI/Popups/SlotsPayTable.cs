/*
 * A popup for a slot machine pay table that requires a UIGrid on the same object and exposes a
 * grid for symbol details.
 */
namespace Wellezo.Poker.Slots.Common.UI.Popups
{
	using UnityEngine;
	
	using Wellezo.Casino.Unity.UI.Popups;
	using Wellezo.Poker.Slots.Common.Model;
	

	[RequireComponent(typeof(UIGrid))]
	public class SlotsPayTable : Popup
	{
		public UIGrid symbolDetailsGrid;
		
		private SlotMachinePayTableModel _payTableModel = null;
		/// <summary>
		/// The property is set-only, and the value is kept in _payTableModel for this class's own
		/// use.
		/// </summary>
		public SlotMachinePayTableModel payTableModel
		{
			set
			{
				this._payTableModel = value;
			}
		}
		
		public void Awake()
		{

		}
		
		public override void Start()
		{
		}
		
		public void PopupDisplayed(Popup sender, PopupDisplayedEventArgs e)
		{
		}
		
		public void PopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}

		public void OnClick()
		{
		}
	}
}
