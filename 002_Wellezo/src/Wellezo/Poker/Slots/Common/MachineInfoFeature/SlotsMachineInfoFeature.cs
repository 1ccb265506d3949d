/*
 * Declares a slots feature registered with the casino feature framework, offering a request for
 * one machine's data by machine name and a handler type that receives that data as a
 * JSONDictionary.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Slots.Common.MachineInfoFeature
{
	[CasinoFeature(SlotsMachineInfoFeature.Name)]
	public class SlotsMachineInfoFeature : InstantFeature
	{
		/// <summary>
		/// The attribute on the class reads this constant, so changing it changes the name the
		/// feature is registered under.
		/// </summary>
		public const string Name = "SlotsMachineInfo";
		
		public delegate void SlotsMachineInfoReceivedHandler(JSONDictionary machineData);
		
		private SlotsMachineInfoReceivedHandler callback;
		
		public void GetMachineInfo(string machineName, SlotsMachineInfoReceivedHandler handler)
		{
		}
		
		private void HandleFailedSlotsGetMachineInfoResponse(AjaxResponse response)
		{
		}
		
		private void HandleSuccessfulSlotsGetMachineInfoResponse(AjaxResponse response)
		{
		}
	}
}
