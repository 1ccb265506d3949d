/*
 * Adds tracking data to popup stats events. The constructor subscribes to Smartfox session changes
 * and, through ZQosTracker, to the AddStatsToPopup state machine event, and OnDestroy removes both
 * subscriptions. A stats event carrying a CheckableDictionary that names one of the find-table
 * failure popups gets a gm_pop entry in its ZTrackData dictionary. Session changes move
 * ZQosTracker's timeout handler from the old session's current state to the new one's.
 */
using Wellezo.Casino.Utility;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.StateMachine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupStatTracker
	{
		public const string AddStatsEventKey = "AddStatsToPopup";
		/// <summary>
		/// Keys read from the event payload: PopupName picks the popup, ZTrackData is the
		/// dictionary written to, and FindTableFailure gives the reason.
		/// </summary>
		public const string PopupNameKey = "PopupName";
		public const string PopupKey = "Popup";
		public const string ZTrackDataKey = "ZTrackData";
        public const string FindTableFailure = "FindTableFailure";

		public PopupStatTracker()
		{
            SmartfoxSession.SessionChangedHandler += OnNewSmartfoxSession;	
            ZQosTracker.Instance.SubscribeToStateMachineEvent(AddStatsEventKey, HandleStatsEvent);
		}

		public void OnDestroy()
		{
			// Mirrors the constructor's two subscriptions; PopupFactory.Dispose calls this.
			ZQosTracker.Instance.UnsubscribeToStateMachineEvent(AddStatsEventKey, HandleStatsEvent);

			SmartfoxSession.SessionChangedHandler -= OnNewSmartfoxSession;
		}
		
		private void HandleStatsEvent(State requestingState, string eventKey, object eventData)
		{
			CheckableDictionary dataDict = eventData as CheckableDictionary;
			if (dataDict == null)
			{
				// Bad data payload!
				return;
			}
			
			if (!dataDict.ContainsKey(PopupNameKey))
			{
				// Can't track if we can't identify it
				return;
			}
			
			// Parse
			string popupName = dataDict.GetUnsafe<string>(PopupNameKey);
			
			SetupStats(popupName, dataDict);
		}

		private void SetupStats(string popupName, CheckableDictionary data)
		{	
			// Right now, this is pretty static. However it should probably
			// live in a config somewhere so we don't have to modify code to add
			// new stats for more complex tracking
			switch (popupName)
			{
				case "NoTables":
				case "NotAvailable":
				case "TableFull":
					// For the three popup names the payload must carry ZTrackData and
					// FindTableFailure; the gm_pop label comes from FindTableFailure, not from the
					// popup name. Example: PopupName TableFull with FindTableFailure NoTables adds
					// gm_pop "No Tables".
					CheckableDictionary ztrackData = data.GetUnsafe<CheckableDictionary>(ZTrackDataKey);
					// A failure reason outside the three adds nothing.
					switch (data.GetUnsafe<string>(FindTableFailure))
					{	
						case "NoTables":
                			ztrackData.Add("gm_pop", "No Tables");
							break;
						case "NotAvailable":
                			ztrackData.Add("gm_pop", "Table Not Available");
							break;
						case "TableFull":
                			ztrackData.Add("gm_pop", "Table Full");
							break;
					}

                    break;
			}
		}

        /// <summary>
        /// When errorPopup raises Dismissed, maps the captured failure reason to an explicit
        /// failure type and label through SetExplicitFailure; any other reason records nothing.
        /// </summary>
        private void AddFindTableFailureStats(OneButtonPopup errorPopup, string failureReason)
        {
            errorPopup.Dismissed += (sender, e) =>
            {
                switch (failureReason)
                {
                    case "NoTables":
                        SetExplicitFailure(ExplicitFailureModel.FAILURE_TYPE_NO_TABLES, "No Tables");
                        break;
                    case "NotAvailable":
                        SetExplicitFailure(ExplicitFailureModel.FAILURE_TYPE_NOT_AVAILABLE, "Table Not Available");
                        break;
                    case "TableFull":
                        SetExplicitFailure(ExplicitFailureModel.FAILURE_TYPE_FULL, "Table Full");
                        break;
                }
            };
        }

        /// <summary>
        /// Either session may be null: the first session has no old one to unregister from, and a
        /// null new session leaves the handler registered with neither.
        /// </summary>
        private void OnNewSmartfoxSession(SmartfoxSession oldSession, SmartfoxSession newSession)
        {
            if (oldSession != null) 
            {
                oldSession.CurrentState.GetMachineBinder().UnregisterFor(ZQosTracker.Instance.HandleTimeoutEvent);
            }
            
            if (newSession != null)
            {
                newSession.CurrentState.GetMachineBinder().RegisterFor(ZQosTracker.Instance.HandleTimeoutEvent);
            }
        }
	}
}
