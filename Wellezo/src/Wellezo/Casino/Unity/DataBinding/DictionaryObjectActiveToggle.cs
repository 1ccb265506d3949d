using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Toggles an arbitrary UnityEngine.GameObject's Active property based on the boolean
  /// value or non-existance of a given key in a dictionary.
  /// </summary>
  public class DictionaryObjectActiveToggle : Behavior, IDictionaryDataBindingUpdater
  {
    public GameObject toggleObject = null;
    public string dictionaryKey;
    public bool activate;
    
    public DictionaryObjectActiveToggle()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
