using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates a UIButton's enable property based on a dictionary value.
  /// </summary>
  public class DictionaryButtonEnabledToggle : Behavior, IDictionaryDataBindingUpdater
  {
    [SerializeField]
    private UIButton button;
    [SerializeField]
    private string dictionaryKey;

    public DictionaryButtonEnabledToggle()
    {
    }

    void Awake()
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
