/*
 * Static holder for a crash reason key and an initialization flag. SetupCrashFlow and the Unity
 * log-output handler have empty bodies and change nothing.
 */
using UnityEngine;
using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Smartfox;

namespace Wellezo.Poker.StatTracking
{
	public static class CrashFlow 
	{
		private const string CrashReasonKey = "CrashFlow_Reason";
		
		private static bool isInitialized = false;
		
		public static void SetupCrashFlow()
		{
		}
		
		private static void HandleLogOutput(string condition, string stackTrace, LogType type)
		{
		}
	}
}
