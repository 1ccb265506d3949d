using UnityEngine;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Provides a base implementation of a Unity MonoBehaviour that
  /// can behave like a C#/.NET singleton.
  /// </summary>
  public class BehaviorSingleton<T> : Behavior where T : Behavior
  {
    #region fields
    private static T internalInstance = null;
    #endregion

    #region properties
    /// <summary>
    /// The instance: the first one that awoke, else one found among the live objects,
    /// else a new one on a game object of its own.
    /// </summary>
    public static T Instance
    {
      get
      {
        if (internalInstance == null)
        {
          internalInstance = FindObjectOfType<T>();
          if (internalInstance == null)
          {
            internalInstance = new GameObject(typeof(T).Name).AddComponent<T>();
          }
        }
        return internalInstance;
      }
    }
    #endregion

    #region methods
    /// <summary>
    /// Releases the instance.
    /// </summary>
    public static void ReleaseInstance()
    {
      if (internalInstance != null)
      {
        Destroy(internalInstance.gameObject);
      }
      internalInstance = null;
    }

    /// <summary>
    /// The first instance to awake becomes the instance.
    /// </summary>
    protected virtual void Awake()
    {
      if (internalInstance == null)
      {
        internalInstance = this as T;
      }
    }
    #endregion
  }
}
