using System.Globalization;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// A number as the player's language writes it.
  /// </summary>
  public class LocalizedNumber
  {
    public readonly string Text;

    public LocalizedNumber(long number)
    {
      Text = number.ToString("N0", CultureInfo.InvariantCulture);
    }
  }

  public partial class LocalizationService
  {
    public LocalizedNumber GetLocalizedNumber(long number)
    {
      return new LocalizedNumber(number);
    }
  }
}
