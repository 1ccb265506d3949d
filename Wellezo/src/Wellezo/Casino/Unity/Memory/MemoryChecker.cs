using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.Memory
{
  /// <summary>
  /// Base memory checker. 
  /// </summary>
  public abstract class MemoryChecker
  {
    private static MemoryChecker internalInstance = null;
    
    /// <summary>
    /// Protected constructor.
    /// </summary>
    protected MemoryChecker()
    {
    }

    protected void TriggerLowMemory()
    {
    }

    /// <summary>
    /// Initializes the memory checker for the current platform.
    /// </summary>
    public static void Initialize()
    {
    }
  }
  
  public class MemoryCheckerIOSListener : BehaviorSingleton<MemoryCheckerIOSListener>
  {
    Action m_onLowMemory = null;
    public event Action LowMemory
    {
      add{}
      remove{}
    }
    
    public void ReceivedLowMemoryWarning(string message)
    {
    }
  }

  public class MemoryCheckerIOS : MemoryChecker
  {
    public MemoryCheckerIOS()
    {
    }
  }

  public class MemoryCheckerNonFunctional : MemoryChecker
  {
    public MemoryCheckerNonFunctional()
    {
    }
  }
}
