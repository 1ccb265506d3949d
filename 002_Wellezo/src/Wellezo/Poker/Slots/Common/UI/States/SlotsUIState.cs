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
			}
			else
			{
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
				handler(requestingState, eventKey, eventData, stateMachine);
			}
		}

		protected void ShowErrorPopup(string title, string body)
		{
		}

		protected void AllowScreenToSleep(bool flag)
		{
			
		}

		protected void PlaySound(UnityEngine.AudioSource sound)
		{
			
		}
		
		protected void StopSound(UnityEngine.AudioSource sound)
		{
			
		}
	}
}
