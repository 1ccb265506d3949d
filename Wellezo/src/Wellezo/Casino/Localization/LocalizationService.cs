using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// Turns a localization key into display text from the shipped English strings
  /// (Resources/Localization/en.json); a key that is not there is shown as itself (several callers
  /// pass the English text as the key), with the caller's arguments put in its {0}, {1}… places. Callers that name this service Language, Localize,
  /// Localizer, LocalizationManager or ZLocalization reach it through a using alias, and the
  /// member names they call are kept below.
  /// </summary>
  public partial class LocalizationService
  {
    private static readonly LocalizationService instance = new LocalizationService();

    private static readonly Dictionary<string, string> strings = LoadStrings();

    private static Dictionary<string, string> LoadStrings()
    {
      using (Stream stream = typeof(LocalizationService).Assembly.GetManifestResourceStream("Localization.en.json"))
      using (StreamReader reader = new StreamReader(stream))
      {
        return LitJson.JsonMapper.ToObject<Dictionary<string, string>>(reader.ReadToEnd());
      }
    }

    public static LocalizationService Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// The lists that the strings hold beside the texts (the dealer's tips).
    /// </summary>
    public ExtraDataManager extraDataManager
    {
      get { return new ExtraDataManager(strings.Keys); }
    }

    public static string Get(string key)
    {
      return Get(key, null);
    }

    /// <summary>
    /// Returns the text for the key; a given label is set to it as well.
    /// </summary>
    public static string Get(string key, UILabel label, params object[] args)
    {
      string text;
      if (key == null || !strings.TryGetValue(key, out text))
      {
        text = key;
      }
      if (text != null && args != null && args.Length > 0)
      {
        text = string.Format(text, args);
      }

      if (label != null)
      {
        label.text = text;
      }

      return text;
    }

    /// <summary>
    /// Called with a view and its label when a text must be shown anew.
    /// </summary>
    public delegate void TextReloadHandler(UnityEngine.GameObject view, object label);

    /// <summary>
    /// Returns the text for the key. The strings here are one language that does not change while the game
    /// runs, so there is never a text to show anew and the reload handler is not called.
    /// </summary>
    public static string Get(string key, TextReloadHandler onReload, bool keepUpdated, params object[] args)
    {
      return Get(key, null, args);
    }

    public static string GetWithParams(string key, params object[] args)
    {
      return Get(key, null, args);
    }

    public static string GetText(string key, params string[] tokens)
    {
      return Get(key, null, tokens);
    }

    public static string Text(string key)
    {
      return Get(key);
    }

    /// <summary>
    /// An amount of chips with its thousands grouped ("12,500"), after a dollar sign when asked.
    /// </summary>
    public static string MakeLocalizedMoneyString(long amount, bool dollarSign)
    {
      return (dollarSign ? "$" : "") + amount.ToString("N0", CultureInfo.InvariantCulture);
    }

    public string Translate(string key)
    {
      return Get(key);
    }

    public string GetTextByKey(string key)
    {
      return Get(key);
    }

    public string GetLocalizedText(string key, params object[] args)
    {
      return Get(key, null, args);
    }

    /// <summary>
    /// Drops the accents from letters ("é" becomes "e"), so that names can be matched as typed.
    /// </summary>
    public static string RemoveAccents(string text)
    {
      StringBuilder plain = new StringBuilder();
      foreach (char c in text.Normalize(NormalizationForm.FormD))
      {
        if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
        {
          plain.Append(c);
        }
      }

      return plain.ToString().Normalize(NormalizationForm.FormC);
    }
  }
}
