using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
    /// <summary>
    /// Dictionary updater for sending values to fsm. ONLY Primatives or primative arrays, disregards anything else.
    /// </summary>
    public class DictionaryFsmUpdater : Behavior, IDictionaryDataBindingUpdater
    {	
        public string dictionaryKey = null;
        public PlayMakerFSM fsm;
        public string variableName;
        public string eventToFire;
        
        public DictionaryFsmUpdater()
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
