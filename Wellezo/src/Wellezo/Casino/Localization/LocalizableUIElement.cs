using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Localization
{
  /// <summary>
  /// A component that is associated with changing a particular type of UI Element given the locale.
  /// </summary>
  public abstract class LocalizableUIElement : Behavior
  {
    public string key;
    
    public abstract void Localize();
    
    public virtual void OnLocalize()
    {
      Localize();
    }
    
    public virtual void OnEnable()
    {
      Localize();
    }
    
    public virtual void Start()
    {
      Localize();
    }
  }
}
