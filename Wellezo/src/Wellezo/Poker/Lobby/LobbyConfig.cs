/*
 * Holds default lobby settings for Hold'em, Sit'n'Go and Jump tables as public fields of a
 * singleton config class. The field initializers are only the starting values, and game speeds use
 * the TableSelectorConfig.GameSpeed enum.
 */
using Wellezo.Casino;

namespace Wellezo.Poker.Lobby
{
   public class LobbyConfig : ScriptableObjectSingleton<LobbyConfig>
   {
      /// <summary>
      /// The default Hold'em buy-in range runs from 1000 to 200000, so the maximum is 200 times the
      /// minimum.
      /// </summary>
      public long defaultHoldemMinBuyIn = 1000;
      public long defaultHoldemMaxBuyIn = 200000;
      public int defaultHoldemPlayerCount = 9;

      public long defaultHoldemSmallBlind = 10;
      /// <summary>
      /// In each game type's defaults the big blind is twice the small blind: 20 against 10 here
      /// and for Sit'n'Go, 200 against 100 for Jump.
      /// </summary>
      public long defaultHoldemBigBlind = 20;
      public TableSelectorConfig.GameSpeed defaultHoldemGameSpeed = TableSelectorConfig.GameSpeed.Normal;
      public string defaultHoldEmTableType = "STDR";
      public float defaultHoldEmPlayerChipsMaxBuyInRatio = 1.00f;

      //Sit n Go specific default settings
      public long defaultSitNGoMinimumBuyIn = 1000;
      public long defaultSitNGoFee = 200;
      public long defaultSitNGoFirstPlacePrize = 1800;
      public long defaultSitNGoSmallBlind = 10;
      public long defaultSitNGoBigBlind = 20;
      public int defaultSitNGoPlayerCount = 9;
      public TableSelectorConfig.GameSpeed defaultSitNGoGameSpeed = TableSelectorConfig.GameSpeed.Normal;
      public string defaultSitNGoTableType = "STDR";
      public float defaultSitNGoPlayerChipsBuyInRatio = 1.00f;

      //Jump specific default settings
      public long defaultJumpMinimumBuyIn = 10000;
      public long defaultJumpSmallBlind = 100;
      public long defaultJumpBigBlind = 200;
      public float defaultJumpPlayerChipsMaxBuyInRatio = 1.00f;
      public int defaultJumpPlayerCount = 9;
      public string defaultJumpTableType = "STDR";

      //Sitangos Buy-In Defaults
      public long defaultMaxBuyInMultiplier = 100;
   }
}
