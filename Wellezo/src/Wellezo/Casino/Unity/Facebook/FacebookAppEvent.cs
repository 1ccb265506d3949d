namespace Wellezo.Casino.Unity.Facebook
{
  /// <summary>
  /// Helper class used to report Facebook app events.
  /// For a list of predefined Facebook event parameters and their valid values,
  /// see http://developers.facebook.com/docs/reference/fb-sdk/constants/#events
  /// </summary>
  public class FacebookAppEvent
  {
    public const string FacebookRegistrationCompletedKey = "FacebookRegistrationCompleted";
    public const string FacebookPublishInstallKey = "FacebookPublishInstall";
    
    public FacebookAppEvent()
    {
    }

    /// <summary>
    /// Logs an event for the "Facebook Registration Completed" event.
    /// </summary>
    public static void OnRegistrationComplete()
    {
    }
    
    /// <summary>
    /// Logs an event for the "FBPublishInstall".
    /// </summary>
    public static void OnPublishInstall()
    {
    }
    
    /// <summary>
    /// Logs an event for the "Facebook App Activated" event.
    /// </summary>
    public static void OnAppActivated()
    {
    }
    
    /// <summary>
    /// Logs an event for the "New User FTUE Complete" event.
    /// </summary>
    public static void OnFTUEComplete()
    {
    }

    /// <summary>
    /// Log a purchase.
    /// </summary>
    /// <param name="priceAmount">Price amount.</param>
    /// <param name="currencyCode">Currency code.</param>
    /// <param name="itemNumber">Item quantity or number id</param>
    public static void OnPurchaseCompleted(float priceAmount, string currencyCode, int itemNumber = 1)
    {
    }
  }
}
