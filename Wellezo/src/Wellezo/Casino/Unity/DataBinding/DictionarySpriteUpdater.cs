using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates a UISprite based on a key/value pair in a dictionary.
  /// </summary>
  public class DictionarySpriteUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public UISprite sprite = null;
    public string atlasDictionaryKey = "iconAtlas";
    public string spriteDictionaryKey = null;

    private UIAtlas defaultAtlas = null;
    private string defaultSprite = null;

    public DictionarySpriteUpdater()
    {
    }

    /// <summary>
    /// Unity awake method.
    /// </summary>
    public void Awake()
    {
    }
    
    /// <summary>
    /// Called when game object is destroyed
    /// </summary>
    public void OnDestroy()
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
