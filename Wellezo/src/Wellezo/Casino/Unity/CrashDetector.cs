using System;
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Detects crashes. To use this you must first start it by calling its Init method.
  /// This will record the current time and other session information, and will set
  /// it to start saving the current time periodically.
  /// 
  /// When it shuts down normally it will record this, so if during its next instantiation
  /// it detects that it wasn't shutting down normally, it knows we probably crashed the last time we ran.
  /// </summary>
  public sealed class CrashDetector : BehaviorSingleton<CrashDetector>
  {
    // Keys for saving information in PlayerPrefs.
    const string AppWasOpenKey = "CrashDetector_AppWasOpen";
    const string LastRunningKey = "CrashDetector_LastRunning";

    // How often (in seconds) to save the LastRunningTime
    const int RecordLastPlayedPeriod = 300;

    bool started = false;

    bool appWasClosedNormally = false;

    /// <summary>
    /// Gets the last known time this app was running.
    /// </summary>
    /// <value>
    /// Time when app was last running.
    /// </value>
    public DateTime lastRunTime { private set; get; }

    /// <summary>
    /// Gets whether we crashed on our last run.
    /// </summary>
    /// <value>
    /// True if app did not have a chance to close normally last run.
    /// </value>
    public bool crashedOnLastRun { private set; get; }

    public void Init()
    {
      if (started)
      {
        return;
      }
      started = true;
      DontDestroyOnLoad(gameObject);
      appWasClosedNormally = PlayerPrefs.GetInt(AppWasOpenKey, 0) == 0;
      crashedOnLastRun = !appWasClosedNormally;
      long ticks;
      if (long.TryParse(PlayerPrefs.GetString(LastRunningKey, string.Empty), out ticks))
      {
        lastRunTime = new DateTime(ticks, DateTimeKind.Utc);
      }
      RecordAppEnter();
      InvokeRepeating("RecordAppEnter", RecordLastPlayedPeriod, RecordLastPlayedPeriod);
    }

    void OnApplicationPause(bool paused)
    {
      if (!started)
      {
        return;
      }
      if (paused)
      {
        RecordAppExit();
      }
      else
      {
        RecordAppEnter();
      }
    }

    void OnApplicationQuit()
    {
      if (started)
      {
        RecordAppExit();
      }
    }

    /// <summary>
    /// Records the app exit time and flag.
    /// </summary>
    private void RecordAppExit()
    {
      appWasClosedNormally = true;
      PlayerPrefs.SetInt(AppWasOpenKey, 0);
      PlayerPrefs.SetString(LastRunningKey, DateTime.UtcNow.Ticks.ToString());
      PlayerPrefs.Save();
    }
    /// <summary>
    /// Records the app enter time and flag.
    /// </summary>
    private void RecordAppEnter()
    {
      appWasClosedNormally = false;
      PlayerPrefs.SetInt(AppWasOpenKey, 1);
      PlayerPrefs.SetString(LastRunningKey, DateTime.UtcNow.Ticks.ToString());
      PlayerPrefs.Save();
    }
  }
}
