using System.Collections.Generic;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;

namespace Wellezo.Poker.Notifications
{
   [CasinoFeature(Name, 0)]
   public class NotificationSettings : EPRequestFeature
   {
      public const string Name = "NotificationSettings";

      private const string OptInsKey = "optins";
      private const int DefaultResponseKey = 0;

      public const int SocialNotificationResponseKey = 1;
      public const int FreeChipsNotificationResponseKey = 2;
      public const int LocalNotificationResponseKey = 6;
      public const int OneOnOneNotificationResponseKey = 8;
      public const int RemoteNotificationResponseKey = 16;
      public const int LeaguesNotificationResponseKey = 32;

      private Dictionary<int, bool> settings;
      private Dictionary<int, bool> lastUpdateValues;

      public NotificationSettings()
      {
      }

      public void UpdateSettings()
      {
      }

      private void HandleUpdateRequestFailure(EPResponse response)
      {
      }

      private void HandleUpdateRequestSuccess(EPResponse response)
      {
      }

      public void SetSocialNotificationSetting(bool shouldRecieve)
      {
      }

      public void SetFreeChipsNotificationSetting(bool shouldRecieve)
      {
      }

      public void SetLocalNotificationSetting(bool shouldRecieve)
      {
      }

      public void SetOneOnOneNotificationSetting(bool shouldRecieve)
      {
      }

      public void SetRemoteNotificationSetting(bool shouldRecieve)
      {
      }

      public void SetLeaguesNotificationSetting(bool shouldReceive)
      {
      }

      protected override void HandleSuccess(EPResponse response)
      {
      }

      protected override void HandleFailure(EPResponse response)
      {
      }

      private void SaveSettings()
      {
      }
   }
}
