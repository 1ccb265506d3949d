/*
 * Debug screen actions: one sends tracking events to the console log, and the other resets the
 * SmartHammer feature through the feature manager.
 */
using Wellezo.Casino.Analytics;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Analytics;
using Wellezo.Poker.Unity.Table;

using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Screens
{
    [ScreenName("DebugScreen")]
    public class DebugScreen : CasinoScreen
    {
        public const string Name = "DebugScreen";

        public void EnableZTrack()
        {
            Service.Get<ZTrackTracker>().ZTrackLogToConsole = true;
            // Each action logs a trace message, so the change shows in the log.
            Log.LogMessageTraceMsg("Debug Utilities: ZTrace set to Console log.");
        }

        public void DisableSmarthammer()
        {
            //This is not a true shut down but should continue to work for the current situation.
            Log.LogMessageTraceMsg("Debug Utilities: SmartHammer launched and shutting down.");
            Wellezo.Casino.CasinoApp.Instance.features.ResetFeature(Wellezo.Poker.Features.SmartHammer.SmartHammerFeature.Name);
        }
    }
}
