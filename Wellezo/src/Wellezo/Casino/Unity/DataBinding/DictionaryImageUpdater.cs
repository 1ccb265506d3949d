using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates texuture on a sprite/button from a key/value pair in a dictionary.
  /// </summary>
  public class DictionaryImageUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public UITexture texture;
    public string dictionaryKey;

    private string requestedAsset;
    private Texture2D defaultTexture;
    private LoadingSpinner loadingSpinner; // Null if no spinner

    public DictionaryImageUpdater()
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
    /// Dictionary data.
    /// </param>
    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }

    #region callbacks
    private void OnImageLoaded(string assetPath, object asset)
    {
    }
    #endregion
  }
}
