using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Core.Util;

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
      add{ m_onGameUnavailableRequired += value; }
      remove{ m_onGameUnavailableRequired -= value; }
    }

    public event OnGameUnavailableNotRequired onGameUnavailableNotRequired
    {
      add{ m_onGameUnavailableNotRequired += value; }
      remove{ m_onGameUnavailableNotRequired -= value; }
    }

    public event OnGameUnavailableFailed onGameUnavailableFailed
    {
      add { m_onGameUnavailableFailed += value; }
      remove { m_onGameUnavailableFailed -= value; }
    }

    /// <summary>
    /// Asks the active server's game-unavailable URL; an answer that holds a message title means
    /// the game is unavailable. No answer within RequestTimeoutSeconds is a failure.
    /// </summary>
    public void Check()
    {
      TimedHTTPRequest request = new TimedHTTPRequest("GET", ServerConfig.activeServer.gameUnavailableUrl, null);
      request.SetReadTimeout((int)RequestTimeoutSeconds);
      request.Send(delegate(HTTP.Response response)
      {
        if (request.exception != null || response.status != 200)
        {
          NotifyGameUnavailableFailed();
          return;
        }
        CheckableDictionary result;
        try
        {
          result = JsonUtils.ToCheckable(JsonMapper.ToObject(EncodingUtil.GetString(response.bytes)));
        }
        catch (System.Exception)
        {
          NotifyGameUnavailableFailed();
          return;
        }
        if (result.ContainsKey(messageTitleKey))
        {
          NotifyGameUnavailableRequired(result);
        }
        else
        {
          NotifyGameUnavailableNotRequired();
        }
      });
    }

    private void NotifyGameUnavailableRequired(Dictionary<string, object> result)
    {
      if (m_onGameUnavailableRequired != null)
      {
        object title, body;
        result.TryGetValue(messageTitleKey, out title);
        result.TryGetValue(messageBodyKey, out body);
        m_onGameUnavailableRequired(title as string, body as string);
      }
    }
    
    private void NotifyGameUnavailableNotRequired()
    {
      if (m_onGameUnavailableNotRequired != null)
      {
        m_onGameUnavailableNotRequired();
      }
    }

    private void NotifyGameUnavailableFailed()
    {
      if (m_onGameUnavailableFailed != null)
      {
        m_onGameUnavailableFailed();
      }
    }
  }
}
