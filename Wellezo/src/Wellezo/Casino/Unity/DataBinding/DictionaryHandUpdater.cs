using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
    /// <summary>
    /// Dictionary Hand Creator. Takes a series of dictionaries and uses them to create 
    /// a card hand. This requires an explict list of card game objects to be attached 
    /// in the inspector. This will allow for a flexible card hand creation for any card hand
    /// game without having to code it each time for each game.
    /// 
    /// List count must be the same as card hand
    /// 
    /// </summary>
    public class DictionaryHandUpdater : Behavior
    {
        public const string CardKey = "Card";

        public string keyName = null;
        public GameObject[] cardGameObjects;
        public UILabel handDescriptionLabel;
        
        public string[] outerKeyNames = { "Hand", "hand", "cards" , "cardsInPlay"};

        public DictionaryHandUpdater()
        {
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        private void CreateHandFromDictionary(CheckableDictionary dictionary)
        {
        }
        
        private void UpdateGameObject(string card, GameObject targetObject)
        {
        }
        
        private void DisableHandDisplay()
        {
        }
    }
}
