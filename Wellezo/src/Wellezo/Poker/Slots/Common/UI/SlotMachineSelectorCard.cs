/*
 * A machine card: OnPlayPressed stores the card's theme on the slots session and joins the card's
 * room, and a successful join loads the Offline_Tweens level.
 */
using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.Smartfox;
using Wellezo.Core.Util;


namespace Wellezo.Poker.Slots.Common.UI
{
	public class SlotMachineSelectorCard : Behavior
	{
		private SlotsSession slotsSession;
		
		public string cardName;
		public int roomId;
		
		public void Start()
		{
			slotsSession = SlotsSession.Instance;
		}
		
		public virtual void OnPlayPressed()
		{
			S3Debug.Log("Joining " + cardName);
			
			S3Debug.Assert(slotsSession != null, "SlotMachineSelectorCard missing slots machine session", 
				ErrorTracker.DoNothing);
				
			// Set before joining so SlotMachineScreen finds it in machineTheme when it sets the
			// machine type.
			slotsSession.machineTheme = cardName;
			slotsSession.JoinRoomAsync(roomId, 0, OnJoinRoomSuccess);
		}
		
		public void OnJoinRoomSuccess()
		{
			S3Debug.Log("OnJoinRoomSuccess");
			World.Loading.LoadLevel("Offline_Tweens");
		}
	}
}
