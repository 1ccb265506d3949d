using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Leagues
{
  /// <summary>
  /// The notification asking the player to confirm taking part in leagues or not: it shows the state the toggle asks
  /// for, and its buttons run the handlers its opener gives.
  /// </summary>
  public class LeagueableToggleNotificationRenderer : Behavior
  {
    public delegate void ButtonHandler();

    public ButtonHandler enableButtonHandler;
    public ButtonHandler disableButtonHandler;
    public ButtonHandler cancelButtonHandler;
    public ButtonHandler closeButtonHandler;
    public bool showEnableState;

    public void EnableButtonPressed()
    {
      Run(enableButtonHandler);
    }

    public void DisableButtonPressed()
    {
      Run(disableButtonHandler);
    }

    public void CancelButtonPressed()
    {
      Run(cancelButtonHandler);
    }

    public void CloseButtonPressed()
    {
      Run(closeButtonHandler);
    }

    private static void Run(ButtonHandler handler)
    {
      if (null != handler)
      {
        handler();
      }
    }
  }
}
