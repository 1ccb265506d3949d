/*
 * Names the keys under which the table selector's saved choices are stored, with one prefix per
 * game type (holdem., jump. and sitngo.). It also defines the game speed enum and a check that a
 * speed value is one of the enum's members.
 */
namespace Wellezo.Poker.Lobby
{
   public class TableSelectorConfig
   {
      /// <summary>
      /// These strings are lookup keys, so renaming one means a value stored under the old name is
      /// no longer read under the new one.
      /// </summary>
      public const string PlayerCountKey = "holdem.PlayerCount";
      public const string SmallBlindKey = "holdem.SmallBlind";
      public const string BigBlindKey = "holdem.BigBlind";
      public const string MinimumBuyInKey = "holdem.MinBuyIn";
      public const string MaximumBuyInKey = "holdem.MaxBuyIn";
      public const string SliderValueKey = "holdem.StakesSliderValue";
      public const string SliderNumberOfStepsKey = "holdem.StakesSliderNumberOfSteps";
      public const string PlayerCountIndexKey = "holdem.PlayerCountIndex";
      public const string BuyInForMaxKey = "holdem.BuyInForMax";
      public const string GameSpeedKey = "holdem.GameSpeed"; // *note* This game speed is game wide and not specific to tables
      public const string JumpSmallBlindKey = "jump.SmallBlind";
      public const string JumpBigBlindKey = "jump.BigBlind";
      public const string JumpMinimumBuyInKey = "jump.MinBuyIn";
      public const string JumpSliderValueKey = "jump.StakesSliderValue";
      public const string JumpGameSpeedKey = "jump.GameSpeed";

      //Sit'n'Go specific saved settings
      public const string SitNGoSliderValueKey = "sitngo.StakesSliderValue";
      public const string SitNGoGameSpeedKey = "sitngo.GameSpeed";
      public const string SitNGoMinimumBuyInKey = "sitngo.MinimumBuyInKey";
      public const string SitNGoFeeKey = "sitngo.fee";
      public const string SitNGoFirstPlaceKey = "sitngo.firstplace";
      public const string SitNGoSmallBlindKey = "sitngo.smallblind";
      public const string SitNGoBigBlindKey = "sitngo.bigblind";
      public const string SitNGoPlayerCountKey = "sitngo.playercount";

      public enum GameSpeed
      {
         /// <summary>
         /// The explicit values let a stored integer map back to a speed: 0 is Normal and 1 is
         /// Fast.
         /// </summary>
         Normal = 0,
         Fast = 1
      }

      /// <summary>
      /// Enum.IsDefined accepts only the declared values, so a value cast from a stored integer
      /// such as (GameSpeed)2 returns false, while 0 and 1 return true.
      /// </summary>
      public static bool InternalGameSpeedValueValid(GameSpeed gameSpeed)
      {
         return System.Enum.IsDefined(typeof(GameSpeed), gameSpeed);
      }
   }
}
