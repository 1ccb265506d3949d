/*
 * A data-binding component that holds a widget and separate width and height keys; its
 * UpdateFromDictionary body is empty, so updates leave the widget's size unchanged.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Dictionary widget size updater.
  /// </summary>
  public class DictionaryWidgetSizeUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public UIWidget widget;
    public string widthKey;
    public string heightKey;
    
    public DictionaryWidgetSizeUpdater()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
