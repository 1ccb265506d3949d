/*
 * Holds a PlayMaker FSM reference and an event name set in the inspector.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
	public class SendEventToPlaymaker : Behavior 
	{
		public PlayMakerFSM myFsm;
		public string eventName;

		public void SendEvent()
		{
		}
	}
}
