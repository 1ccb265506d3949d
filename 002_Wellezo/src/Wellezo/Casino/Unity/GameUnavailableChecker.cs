using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Checks to see if the current game is part of the disabled game list
  /// to handle games that are not on the BNO, or are disabled.
  /// 
   /// Example usage:
     /// GameUnavailableChecker.instance.onGameUnavailableRequired  += OnGameUnavailableRequired;
     /// GameUnavailableChecker.instance.onGameUnavailableNotRequired += OnGameUnavailableNotRequired;
     /// GameUnavailableChecker.instance.Check();
   /// </summary>
  public class GameUnavailableChecker : BehaviorSingleton<GameUnavailableChecker>
  {
    public delegate void OnGameUnavailableRequired(string title, string body);
    public delegate void OnGameUnavailableNotRequired();
    public delegate void OnGameUnavailableFailed();
  
    private const float RequestTimeoutSeconds = 10.0f;
  
    /// <summary>
    /// Dictionary keys for labels in SlotUI.json
    /// </summary>
    private const string messageTitleKey = "messageTitle";
    private const string messageBodyKey  = "messageBody";
  
    private OnGameUnavailableRequired m_onGameUnavailableRequired;
    private OnGameUnavailableNotRequired m_onGameUnavailableNotRequired;
    private OnGameUnavailableFailed m_onGameUnavailableFailed;

    public event OnGameUnavailableRequired onGameUnavailableRequired
    {
      add{}
      remove{}
    }

    public event OnGameUnavailableNotRequired onGameUnavailableNotRequired
    {
      add{}
      remove{}
    }

    public event OnGameUnavailableFailed onGameUnavailableFailed
    {
      add { }
      remove { }
    }

    public void Check()
    {
    }

    private void NotifyGameUnavailableRequired(Dictionary<string, object> result)
    {
    }
    
    private void NotifyGameUnavailableNotRequired()
    {
    }

    private void NotifyGameUnavailableFailed()
    {
    }
  }
}
