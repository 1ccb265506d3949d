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

    #region methods
    /// <summary>
    /// Releases the instance.
    /// </summary>
    public static void ReleaseInstance()
    {
    }
    #endregion
  }
}
