using Wellezo.Casino;

namespace Wellezo.Poker
{
   public class PokerApp : CasinoApp
   {
      public const string AppIdKey = "AppId";
      public const string GameSkuKey = "GameSku";
      
      public PokerApp()
      {

      }
      public override void SetupDefaultLevers()
      {
         base.SetupDefaultLevers();
         this.levers.Set(AppIdKey);
         this.levers.Set(GameSkuKey);
      }
   }
}
