/*
 * The messages the slots UI shows for the server's game state before a spin: a machine error (a
 * maintenance one logs the player out) and a global message shown once. The messages come with the
 * game's slot resources; this client ships none, so no state has a message.
 */
using System.Collections.Generic;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.Smartfox.Helpers
{
	public class SlotResourcesGlobalErrorConfig
	{
		public string title;
		public string text;
	}

	public class SlotResourcesGlobalServerErrorMaintenanceConfig : SlotResourcesGlobalErrorConfig
	{
	}

	public static class SlotResources
	{
		public static readonly Dictionary<string, SlotResourcesGlobalErrorConfig> errorMessages = new Dictionary<string, SlotResourcesGlobalErrorConfig>();
		public static readonly Dictionary<string, SlotResourcesGlobalErrorConfig> globalMessages = new Dictionary<string, SlotResourcesGlobalErrorConfig>();
		public static bool globalMessageShown { get; private set; }

		public static void markGlobalMessageShown()
		{
			globalMessageShown = true;
		}
	}

	public static class ErrorsHelper
	{
		public static SlotResourcesGlobalErrorConfig GetMessageConfigForState(string gameState, SlotMachineModel model)
		{
			SlotResourcesGlobalErrorConfig config;
			if (gameState == null || !SlotResources.errorMessages.TryGetValue(gameState, out config))
			{
				return gameState != null && SlotResources.globalMessages.TryGetValue(gameState, out config) ? config : null;
			}
			return config;
		}
	}

	public static class GlobalErrorsHelper
	{
		public static bool GetMessageFlagForState(string gameState, SlotMachineModel model)
		{
			return gameState != null && !SlotResources.globalMessageShown && SlotResources.globalMessages.ContainsKey(gameState);
		}
	}
}
