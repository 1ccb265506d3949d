using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Toggles an arbitrary UnityEngine.GameObject's Active property based on the 
  /// existance of any key in the dictionary.
  /// </summary>
  public class DictionaryObjectExistToggle : Behavior, IDictionaryDataBindingUpdater
  {
    public GameObject toggleObject;
    public string dictionaryKey;
    
    public DictionaryObjectExistToggle()
    {
    }

    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }
  }
}
