/*
 * Base for the slots UI states. Each state keeps its own map from command name to handler.
 * AddSupportedCommand registers the state with the base State as that event's handler the first
 * time a name is added, and only swaps the handler after that; RemoveSupportedCommand undoes both.
 * Execute runs the handler for a known key and ignores events with no entry or a null handler.
 * TransitionTo hands the state name to the machine, which creates the state by name.
 */
using System.Collections.Generic;

using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity.UI.Popups;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public abstract class SlotsUIState : State, IStateEventHandler
	{
		private const string Name = "BaseSlotsUIState";

		private Dictionary<string, SlotsUIStateResponseHandler> supportedCommands;
		private static SlotsUIStateResponseHandler defaultHandler;

		public SlotsUIState(SlotsUIStateMachine machine)
		{
			stateMachine = machine;
			supportedCommands = new Dictionary<string, SlotsUIStateResponseHandler>();
		}

		protected SlotsUIStateMachine stateMachine { get; private set; }

		protected void AddSupportedCommand(string cmd, SlotsUIStateResponseHandler handler = null)
		{
			if ((handler == null))
			{
				handler = defaultHandler;
			}

			if (!supportedCommands.ContainsKey(cmd))
			{
				supportedCommands.Add(cmd, handler);
				AddEventHandler(cmd, this);
			}
			else
			{
				// Re-adding swaps the handler without a second registration, so one event never
				// reaches Execute twice.
				supportedCommands[cmd] = handler;
			}
		}

		protected void RemoveSupportedCommand(string cmd)
		{
			if (!supportedCommands.ContainsKey(cmd))
			{
				return;
			}

			supportedCommands.Remove(cmd);
			RemoveEventHandler(cmd, this);
		}

		/// <summary>
		/// Leaves this state for the state of the given name (SlotsConstAndEnum).
		/// </summary>
		protected void TransitionTo(string stateName)
		{
			stateMachine.TransitionTo(stateName);
		}

		public void Execute(State requestingState, string eventKey, object eventData)
		{
			if (!supportedCommands.ContainsKey(eventKey))
			{
				return;
			}

			SlotsUIStateResponseHandler handler = supportedCommands[eventKey];

			if (handler != null)
			{
				handler(eventKey, eventData);
			}
		}

		protected void ShowErrorPopup(string title, string body)
		{
			// Writes the title and body to the slots log channel as "title: body".
			Wellezo.Core.Util.Log.Error(SlotsUIStateMachine.LogChannel, "{0}: {1}", title, body);
		}

		/// <summary>
		/// Shows the machine's error popup with the texts of the config data; the handlers hear when it
		/// is dismissed.
		/// </summary>
		protected void ShowErrorPopup(List<Popup.DismissedEventHandler> dismissedHandlers, SlotsUIPopup.Config popupConfig, PopUpConfigData configData)
		{
			ShowErrorPopup(configData.errorTitle, configData.errorBody);
		}

		protected void AllowScreenToSleep(bool flag)
		{
			// true lets the device sleep as the system setting says; false keeps the screen on.
			UnityEngine.Screen.sleepTimeout = flag ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep;
		}

		protected void PlaySound(UnityEngine.AudioSource sound)
		{
			if (sound != null)
			{
				sound.Play();
			}
		}
		
		protected void StopSound(UnityEngine.AudioSource sound)
		{
			if (sound != null)
			{
				sound.Stop();
			}
		}
	}
}
