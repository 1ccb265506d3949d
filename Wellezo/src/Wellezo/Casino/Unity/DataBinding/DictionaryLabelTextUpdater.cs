using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates text from a key/value pair in a dictionary.
  /// This component requires a UILabel.
  /// </summary>
  public class DictionaryLabelTextUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public UILabel label;
    public string dictionaryKey;
    public UIInput notifyUIInput;
    
    public DictionaryLabelTextUpdater()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
      object value;
      if (dictionary.TryGetValue(dictionaryKey, out value))
      {
        label.text = value == null ? string.Empty : value.ToString();
        if (notifyUIInput != null)
        {
          notifyUIInput.value = label.text;
        }
      }
    }
  }
}
