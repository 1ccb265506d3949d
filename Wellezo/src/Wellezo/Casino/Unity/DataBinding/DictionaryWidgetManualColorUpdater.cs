using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Dictionary widget color updater.  Modifies widget color on dictionary updates to
  /// a specified color, this differs from Dictionary Widget Color Updater in the way
  /// that it does not need to be set with specific colors for each screen type, instead
  /// the manual color updater widget manually sets the UIColor specified in the inspector
  /// and applies it to any object widget attached in that inspector.
  /// </summary>
  public class DictionaryWidgetManualColorUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    [SerializeField]
    private UIWidget widget;
    [SerializeField]
    private string dictionaryKey;
    
    private void Awake()
    {
    }
    
    /// <summary>
    /// Updates from dictionary.
    /// </summary>
    /// <param name='dictionary'>
    /// Dictionary.
    /// </param>
    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
