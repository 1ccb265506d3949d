using System.Collections.Generic;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// The lists that the localization strings hold by their keys' folders: the dealer's tips are the strings keyed
  /// "Dealer Tips/NAME", each listed by its NAME.
  /// </summary>
  public class ExtraDataManager
  {
    private const string DealerTipsFolder = "Dealer Tips/";

    private readonly List<string> dealerTips = new List<string>();

    public ExtraDataManager(IEnumerable<string> keys)
    {
      foreach (string key in keys)
      {
        if (key.StartsWith(DealerTipsFolder))
        {
          dealerTips.Add(key.Substring(DealerTipsFolder.Length));
        }
      }
    }

    public string[] DealerTips
    {
      get { return dealerTips.ToArray(); }
    }
  }
}
