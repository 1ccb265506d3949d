/*
 * A data-binding component that holds a widget and one dictionary key; its UpdateFromDictionary
 * body is empty, so dictionary updates leave the widget unchanged.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Dictionary widget color updater.
  /// </summary>
  public class DictionaryWidgetColorUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public UIWidget widget;
    public string dictionaryKey;
    
    public DictionaryWidgetColorUpdater()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
