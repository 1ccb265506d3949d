/*
 * Declares a slots feature registered with the casino feature framework, offering a request for
 * one machine's data by machine name and a handler type that receives that data as a
 * JSONDictionary.
 */
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core.Util;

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
		
		/// <summary>
		/// Asks the web back end for the machine's setup; the handler gets it, or null when the
		/// request fails.
		/// </summary>
		public void GetMachineInfo(string machineName, SlotsMachineInfoReceivedHandler handler)
		{
			callback = handler;
			new SlotsGetMachineInfoRequest(machineName).Send(null, HandleSuccessfulSlotsGetMachineInfoResponse, HandleFailedSlotsGetMachineInfoResponse);
		}
		
		private void HandleFailedSlotsGetMachineInfoResponse(AjaxResponse response)
		{
			Logger.Log(Name, "machine info failed: ", response.code, " ", response.message);
			callback(null);
		}
		
		private void HandleSuccessfulSlotsGetMachineInfoResponse(AjaxResponse response)
		{
			attributes = new JSONDictionary(JsonUtils.ToUnformattedJson(response.responseData.CreateCheckableDictionaryForKey(SlotsGetMachineInfoRequest.MachineInfoKey)));
			callback(attributes);
		}
	}
}
