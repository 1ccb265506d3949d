using UnityEngine;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity.DataBinding
{
  /// <summary>
  /// Updates texuture on a sprite/button from a URL given in a key/value
  /// pair in a dictionary.
  /// </summary>
  public class DictionaryImageUrlUpdater : Behavior, IDictionaryDataBindingUpdater
  {
    public string defaultUrlKey; // The key in the SlotUI file for the default url.
    public UITexture texture;
    public string dictionaryKey; // The dictionary key for the url.
    public string imageCacheStrategyKey;

    private string requestedAsset;
    private Texture2D defaultTexture;
    private LoadingSpinner loadingSpinner; // Null if no spinner
    private bool requestInProgress;
    private string currentImageCacheStrategy;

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
    
    #region implementation
    public void UpdateFromDictionary(CheckableDictionary dictionary)
    {
    }

    private void LoadDefaultTexture()
    {
    }

    private void OnDefaultImageLoaded(string assetPath, object asset)
    {
    }
    #endregion
    

    #region callbacks
    private void OnImageLoaded(string assetPath, object asset)
    {
    }
    #endregion
  }
}
