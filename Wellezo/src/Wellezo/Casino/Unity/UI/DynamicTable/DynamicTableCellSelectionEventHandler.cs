// we could make this def conditional on PlayMaker being integrated
#define PLAYMAKER_INTEGRATION

using UnityEngine;

using Wellezo.Casino.Unity.UI;

#if (PLAYMAKER_INTEGRATION)
using HutongGames.PlayMaker;
#endif

namespace Wellezo.Casino.Unity.UI.DynamicTable
{
	[RequireComponent (typeof(DynamicTableCellSelection))]
	public class DynamicTableCellSelectionEventHandler : Behavior
	{
#if (PLAYMAKER_INTEGRATION)
		public PlayMakerFSM fsm;
#endif
		
		public string selectedEventName;
		public string deselectedEventName;
		
		private DynamicTableCellSelection select;
		
		public void Awake()
		{
#if (PLAYMAKER_INTEGRATION)
			if (fsm == null)
			{
				fsm = PlayMakerFSM.FindFsmOnGameObject(gameObject, "FSM");
			}
#endif
			
			if (select == null)
			{
				select = (DynamicTableCellSelection)GetComponent(typeof(DynamicTableCellSelection));
				if (select != null)
				{
					select.cellSelected += HandleCellEvent;
                    select.cellDeselected += HandleCellEvent;
                }
            }
        }
		
		public void Start()
		{
		}

		public void OnDestroy()
		{
			if (select != null)
			{
				select.cellSelected -= HandleCellEvent;
                select.cellDeselected -= HandleCellEvent;
            }
        }
        
		private void HandleCellEvent(DynamicTableCell cell)
		{
			if (select != null)
			{
#if (PLAYMAKER_INTEGRATION)
				DynamicPropertyDataSource dataSource = (cell != null && cell.transform.parent != null) ? cell.transform.parent.GetComponent<DynamicPropertyDataSource>() : null;
				bool isCellSelected = dataSource != null && cell.dataIndex == dataSource.selectedCellIndex;
					
				string eventName = isCellSelected ? selectedEventName : deselectedEventName;
				
				if (fsm != null && !string.IsNullOrEmpty(eventName))
				{
					Debug.Log("Dispatch\t" + eventName);
                    fsm.SendEvent(eventName);
                }
#endif
            }
        }
	}
}
