/*
 * Console command object bound to kill_smarthammer in the registry.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Poker.Features.SmartHammer;


public class ConsoleKillSmartHammerCommand {

	public ConsoleKillSmartHammerCommand()
	{
	}

	/// <summary>
	/// Disposes the Smart Hammer feature and drops it from the feature registry.
	/// </summary>
	public string Run(string s)
	{
		if (CasinoApp.Instance == null || CasinoApp.Instance.features.GetFeature(SmartHammerFeature.Name) == null)
		{
			return "Smart Hammer is not running.";
		}
		CasinoApp.Instance.features.ResetFeature(SmartHammerFeature.Name);
		return "Smart Hammer killed.";
	}
	
}
