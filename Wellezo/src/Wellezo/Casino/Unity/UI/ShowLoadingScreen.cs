/*
 * On click, dispatches an event that pushes the loading state onto the state stack, then one that
 * makes the stack ignore application state.
 */
using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Unity.UI
{	
	public class ShowLoadingScreen : Behavior
	{
		void OnClick()
		{
			StateStackEvent showStateStackEvent = new StateStackEvent(StateEvents.PUSH_STATE, StateEvents.LOADING);
			Service.Get<EventDispatcher>().DispatchEvent(showStateStackEvent);
			
			StateStackEvent applicationStateStackEvent = new StateStackEvent(StateEvents.IGNORE_APPLICATION_STATE, string.Empty);
			Service.Get<EventDispatcher>().DispatchEvent(applicationStateStackEvent);
		}
	}
}
