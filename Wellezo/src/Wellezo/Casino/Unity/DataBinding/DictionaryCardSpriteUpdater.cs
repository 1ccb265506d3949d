using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates a UISprite's value from a dictionary. 
  /// NOTE: This is pretty weird, in that it pulls its sprites from a card atlas. But
  /// Card atlass are also not in the SlotUI, or a 'generic' atlas.
  /// 
  /// So we 'cheat' a bit, in that CardSprite is a separate atlas that is loaded by theme,
  /// and thus is unique to the SlotUI theme.
  /// </summary>
  public class DictionaryCardSpriteUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public CardSprite cardSprite;
    public string cardDictionaryKey = null;   // string of rank and suit,  Example 10C
    public string suitDictionaryKey = null;
    public string rankDictionaryKey = null;

    public DictionaryCardSpriteUpdater()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
