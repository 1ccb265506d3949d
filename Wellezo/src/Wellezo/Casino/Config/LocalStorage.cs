/*
 * Holds the one ILocalStorage that every caller reaches through LocalStorage.instance; it starts
 * as PlayerPrefsStorage, and the setter swaps it for all callers.
 */
using UnityEngine;
using UnityLocalStorage = Wellezo.Casino.Unity.PlayerPrefsStorage;

namespace Wellezo.Casino.Config
{
    /*
        Accessor for persistant storage on the local client.
    */

    public class LocalStorage
    {
        private static ILocalStorage internalInstance = new UnityLocalStorage();
        
        public static ILocalStorage instance
        {
            get { return internalInstance; }
            set { internalInstance = value; }
        }
    }
}
