using UnityEngine;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Utility.DeviceInformation;

namespace Wellezo.Casino.Unity.Localization
{
  public abstract class LocalizeableResource :  Behavior
  {
    public LocalizedResource[] resources;
    /* Forcing a subclass implentation */
    protected abstract void UpdateResource(string locale);

    public void Awake()
    {
    }

    /// <summary>
    /// Calls when the game object is destroyed.
    /// </summary>
    public void OnDestroy()
    {
    }
      
    /// <summary>
    /// The app-level locale has changed.
    /// </summary>
    protected void LocaleChanged(object sender, DeviceBase.LocaleChangedEventArgs eventArgs)
    {
    }        
  }
}
