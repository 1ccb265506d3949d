using System;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Dictionary fsm event forwarder.
  /// </summary>
  public class DictionaryFsmEventForwarder : Behavior, IDictionaryDataBindingUpdater
  {   
    [Serializable]
    public class KeyFsmEventPair
    {
      public string key;
      public string fsmEvent;
    }

    public PlayMakerFSM fsm;
    public KeyFsmEventPair[] array;

    public DictionaryFsmEventForwarder()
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
