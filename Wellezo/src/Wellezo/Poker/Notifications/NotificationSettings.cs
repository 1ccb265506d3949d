/*
 * Keeps the player's notification opt-ins as a map from integer response key to on or off, loads
 * them from the server and sends back only what changed. HandleSuccess fills settings from the
 * server's opt-ins, and SaveSettings then copies them into lastUpdateValues as the baseline. The
 * setter methods change only the local settings map, and UpdateSettings compares it with that
 * baseline and sends the difference. A successful update makes the current settings the new
 * baseline, and a failed one restores the baseline as the settings.
 */
using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Notifications
{
   [CasinoFeature(Name, 0)]
   public class NotificationSettings : EPRequestFeature
   {
      public const string Name = "NotificationSettings";

      private const string OptInsKey = "optins";
      private const string GetCommand = "getNotificationSettings";
      private const string UpdateCommand = "setNotificationSettings";
      /// <summary>
      /// This is the "off" value in HandleSuccess, so any other integer from the server counts as
      /// on.
      /// </summary>
      private const int DefaultResponseKey = 0;

      /// <summary>
      /// The response keys are the server's opt-in ids and are sent back as decimal strings, so 6
      /// goes out as "6".
      /// </summary>
      public const int SocialNotificationResponseKey = 1;
      public const int FreeChipsNotificationResponseKey = 2;
      public const int LocalNotificationResponseKey = 6;
      public const int OneOnOneNotificationResponseKey = 8;
      public const int RemoteNotificationResponseKey = 16;
      public const int LeaguesNotificationResponseKey = 32;

      /// <summary>
      /// Holds the local state, which the setters edit and which may run ahead of the server.
      /// </summary>
      private Dictionary<int, bool> settings;
      /// <summary>
      /// Holds the state the server last confirmed, which is the base of the next diff.
      /// </summary>
      private Dictionary<int, bool> lastUpdateValues;

      public NotificationSettings()
      {
         settings = new Dictionary<int, bool>();
         lastUpdateValues = new Dictionary<int, bool>();
      }

      protected override EPRequest GetRequest()
      {
         return new EPCommandRequest(GetCommand);
      }

      protected override bool ValidateResponse(EPResponse response)
      {
         // A response counts as valid only if its payload carries the "optins" entry.
         return response.payload.ContainsKey(OptInsKey);
      }

      /// <summary>
      /// Sends the settings changed since the last update; the server keeps them.
      /// </summary>
      public void UpdateSettings()
      {
         Dictionary<string, object> changed = new Dictionary<string, object>();
         foreach (KeyValuePair<int, bool> setting in settings)
         {
            bool last;
            // A key missing from the baseline counts as changed. For example, baseline {1:true}
            // and settings {1:false, 32:true} send {"1":0, "32":1}.
            if (!lastUpdateValues.TryGetValue(setting.Key, out last) || last != setting.Value)
            {
               changed[setting.Key.ToString()] = setting.Value ? 1 : 0;
            }
         }
         // With nothing changed, no request is sent and no callback runs.
         if (changed.Count == 0)
         {
            return;
         }
         // The changed opt-ins are nested under the same "optins" key that the get response
         // carries.
         new EPCommandRequest(UpdateCommand, new Dictionary<string, object> { { OptInsKey, changed } }).Send(null, HandleUpdateRequestSuccess, HandleUpdateRequestFailure);
      }

      /// <summary>
      /// The settings go back to what the server last took.
      /// </summary>
      private void HandleUpdateRequestFailure(EPResponse response)
      {
         // A new dictionary is built so that later setter calls don't alter the baseline. Any
         // change made while the request was in flight is dropped as well.
         settings = new Dictionary<int, bool>(lastUpdateValues);
      }

      private void HandleUpdateRequestSuccess(EPResponse response)
      {
         SaveSettings();
      }

      public void SetSocialNotificationSetting(bool shouldRecieve)
      {
         settings[SocialNotificationResponseKey] = shouldRecieve;
      }

      public void SetFreeChipsNotificationSetting(bool shouldRecieve)
      {
         settings[FreeChipsNotificationResponseKey] = shouldRecieve;
      }

      public void SetLocalNotificationSetting(bool shouldRecieve)
      {
         settings[LocalNotificationResponseKey] = shouldRecieve;
      }

      public void SetOneOnOneNotificationSetting(bool shouldRecieve)
      {
         settings[OneOnOneNotificationResponseKey] = shouldRecieve;
      }

      public void SetRemoteNotificationSetting(bool shouldRecieve)
      {
         settings[RemoteNotificationResponseKey] = shouldRecieve;
      }

      public void SetLeaguesNotificationSetting(bool shouldReceive)
      {
         settings[LeaguesNotificationResponseKey] = shouldReceive;
      }

      /// <summary>
      /// The server's opt-ins hold each response key with 1 (on) or 0 (off).
      /// </summary>
      protected override void HandleSuccess(EPResponse response)
      {
         // When the opt-ins are missing, an empty dictionary is used, so no setting changes.
         CheckableDictionary optIns = response.payload.GetChecked<CheckableDictionary>(OptInsKey, new CheckableDictionary());
         foreach (KeyValuePair<string, object> optIn in optIns)
         {
            int responseKey;
            // Keys that don't parse as integers are skipped.
            if (int.TryParse(optIn.Key, out responseKey))
            {
               // The value 1 is passed as the fallback for GetChecked. For example, "32":0 turns
               // Leagues off and "32":1 turns it on.
               settings[responseKey] = optIns.GetChecked<int>(optIn.Key, 1) != DefaultResponseKey;
            }
         }
         // The baseline is saved before initialization is reported finished, so an UpdateSettings
         // call right after loading sends nothing until a setter runs.
         SaveSettings();
         FinishInitialization(true);
      }

      protected override void HandleFailure(EPResponse response)
      {
         // On a failed load, settings and the baseline are left as they were, which is empty when
         // nothing loaded before.
         FinishInitialization(false);
      }

      /// <summary>
      /// What the server holds becomes the base of the next update.
      /// </summary>
      private void SaveSettings()
      {
         lastUpdateValues = new Dictionary<int, bool>(settings);
      }
   }
}
