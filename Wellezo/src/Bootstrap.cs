using System;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;

/// <summary>
/// Provides native/extension hooks at important stages in the
/// application lifecycle.
/// </summary>
public class Bootstrap : Behavior
{
  #region constants
  public const string Channel = "Bootstrap";
  #endregion

  #region Inspector Exposed Properties
  public NetReachabilityMonitor netReachabilityMonitor;
  #endregion

  #region callbacks
  /// <summary>
  /// Delegate for application pause and resume.
  /// </summary>
  public delegate void AppPauseResumeHandler();

  /// <summary>
  /// Delegate for application quit notification.
  /// </summary>
  public delegate void AppQuitHandler();
  #endregion

  #region fields
  private AppPauseResumeHandler m_OnPaused;

  private AppPauseResumeHandler m_OnResume;

  private AppQuitHandler m_OnQuit;

  private MarkerManager m_markerManager;

  private CrashReporter m_crashReporter;
  #endregion

  #region important properties and methods
  protected static Bootstrap internalInstance = null;
  #endregion

  #region properties
  protected MarkerManager markerManager
  {
    get { return m_markerManager; }
    private set { }
  }

  protected CrashReporter crashReporter
  {
    get { return m_crashReporter; }
    private set { }
  }
  #endregion

  #region events
  /// <summary>
  /// Occurs when application paused.
  /// </summary>
  public event AppPauseResumeHandler AppPaused
  {
    add { m_OnPaused += value; }
    remove { m_OnPaused -= value; }
  }

  /// <summary>
  /// Occurs when application resumed.
  /// </summary>
  public event AppPauseResumeHandler AppResumed
  {
    add { m_OnResume += value; }
    remove { m_OnResume -= value; }
  }

  /// <summary>
  /// Occurs when application quit.
  /// </summary>
  public event AppQuitHandler AppQuit
  {
    add { m_OnQuit += value; }
    remove { m_OnQuit -= value; }
  }
  #endregion

  #region singleton method
  /// <summary>
  /// Sets the instance.
  /// </summary>
  /// <param name='newInstance'>
  /// New instance.
  /// </param>
  private static void SetInstance(Bootstrap newInstance)
  {
    internalInstance = newInstance;
  }

  /// <summary>
  /// Releases the instance.
  /// </summary>
  public static void ReleaseInstance()
  {
    internalInstance = null;
  }
  #endregion

  #region unity lifecycle
  /// <summary>
  /// Awake this instance.
  /// </summary>
  public void Awake()
  {
    SetInstance(this);
    DontDestroyOnLoad(gameObject);
    m_markerManager = new MarkerManager();
    m_crashReporter = CrashReporter.Instance;
    BootstrapAwake();
  }

  /// <summary>
  /// Called once per frame.
  /// </summary>
  public void Update()
  {
    BootstrapUpdate();
  }

  /// <summary>
  /// Called when the game object is destroyed.
  /// </summary>
  public void OnDestroy()
  {
    BootstrapOnDestroy();
    if (internalInstance == this)
    {
      ReleaseInstance();
    }
  }

  /// <summary>
  /// Calls the applications on application pause event.
  /// </summary>
  /// <param name='paused'>
  /// Is paused.
  /// </param>
  public void OnApplicationPause(bool paused)
  {
    DoApplicationPause(paused);
  }

  public void DoApplicationPause(bool paused)
  {
    AppPauseResumeHandler handler = paused ? m_OnPaused : m_OnResume;
    if (handler != null)
    {
      handler();
    }
  }

  /// <summary>
  /// Ons the application quit.
  /// </summary>
  public void OnApplicationQuit()
  {
    DoApplicationQuit();
  }

  public void DoApplicationQuit()
  {
    if (m_OnQuit != null)
    {
      m_OnQuit();
    }
  }

  public virtual void BootstrapAwake()
  {
  }

  public virtual void BootstrapUpdate()
  {
  }

  public virtual void BootstrapOnDestroy()
  {
  }
  #endregion

  #region static utility methods
  /// <summary>
  /// Helper method to check that a bootstrap singleton instance is ready.
  /// </summary>
  public static void ValidateLoaded()
  {
    if (internalInstance == null)
    {
      Wellezo.Core.Util.Log.Error(Wellezo.Core.Util.LogUtil.ChannelMessage(Channel, "Bootstrap is not loaded."));
    }
  }
  #endregion

  #region new player prefs notification
  /// <summary>
  /// Called when new player prefs are set.
  /// </summary>
  protected virtual void OnNewPlayerPrefs()
  {
  }
  #endregion
}
