using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates text from a key/value pair across multiple separate dictionaries in order.
  /// To use:
  /// - Add any dictionaries where keys will be searched in order to dictionaryKeys. 
  ///   Can be a single entity, ie: "player.chipAmt", or multiple dictionary locations, ie: "player.chipAmt", "invites.message", "this.Test"
  /// 
  /// Requires a UILabel.
  /// </summary>
  public class DictionaryLabelTextUpdaterMultipleDictionaries : Behavior
  {
    public UILabel label;
    public string[] dictionaryKeys = null;
    public bool formatAsCurrency;
    public UIInput notifyUIInput;

    public DictionaryLabelTextUpdaterMultipleDictionaries()
    {
    }
    
    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
