/*
 * Creates Poker's app root: the constructor registers the social feature with Service, and
 * SetupDefaultLevers adds the app id and game SKU levers after the base defaults.
 */
using Wellezo.Casino;

namespace Wellezo.Poker
{
   public class PokerApp : CasinoApp
   {
      public const string AppIdKey = "AppId";
      public const string GameSkuKey = "GameSku";
      
      public PokerApp()
      {
         Service.Set(new Wellezo.Poker.Unity.Profile.SocialFeature());
      }
      public override void SetupDefaultLevers()
      {
         base.SetupDefaultLevers();
         this.levers.Set(AppIdKey);
         this.levers.Set(GameSkuKey);
      }
   }
}
