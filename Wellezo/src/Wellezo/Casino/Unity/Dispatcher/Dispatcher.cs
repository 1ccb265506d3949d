using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.Dispatcher
{
  /// <summary>
  /// Behaviour that drives the scheduled dispatcher on the main thread.
  /// </summary>
  public class DispatcherBehavior : Behavior
  {
    #region delegates and events

    /// <summary>
    /// Delegate for scheduled action exception handler.
    /// </summary>
    public delegate void DispatcherExceptionHandler(System.Exception e);

    private static DispatcherExceptionHandler s_dispatcherExceptionHandler = null;
    /// <summary>
    /// Occurs when scheduled action exception.
    /// </summary>
    public static event DispatcherExceptionHandler scheduledActionExceptionHandler
    {
      add{ s_dispatcherExceptionHandler += value; }
      remove{ s_dispatcherExceptionHandler -= value; }
    }

    /// <summary>
    /// When the actions were last updated, in milliseconds since start.
    /// </summary>
    private long m_lastUpdateMillis;
    #endregion

    #region unity lifecycle
    /// <summary>
    /// Unity Awake method
    /// </summary>
    void Awake()
    {
      m_lastUpdateMillis = NowMillis();
    }

    /// <summary>
    /// Called when the game object is going to be destroyed.
    /// </summary>
    void Destroy()
    {
      ScheduledDispatcher.Instance.DiscardAllActions();
    }

    void Update()
    {
      UpdateAndInvokeActions();
    }

    /// <summary>
    /// Calls the scheduled dispatcher's update actions.
    /// </summary>
    void UpdateAndInvokeActions()
    {
      long now = NowMillis();
      long elapsed = now - m_lastUpdateMillis;
      m_lastUpdateMillis = now;
      ScheduledDispatcher dispatcher = ScheduledDispatcher.Instance;
      List<ScheduledAction> due = new List<ScheduledAction>();
      lock (dispatcher.lockObj)
      {
        foreach (ScheduledAction action in dispatcher.actions)
        {
          action.millisRemaining -= elapsed;
          if (action.millisRemaining <= 0)
          {
            due.Add(action);
          }
        }
        dispatcher.actions.RemoveAll(due.Contains);
      }
      foreach (ScheduledAction action in due)
      {
        try
        {
          action.handler();
        }
        catch (System.Exception e)
        {
          DispatcherExceptionHandler handler = s_dispatcherExceptionHandler;
          if (handler != null)
          {
            handler(e);
          }
          else
          {
            Wellezo.Core.Util.Log.Exception(e);
          }
        }
      }
    }

    private static long NowMillis()
    {
      return (long)(Time.realtimeSinceStartup * ScientificConstants.MillisecondsInASecond);
    }

    #endregion
  }
  /// <summary>
  /// Scheduled actions.
  /// </summary>
  public class ScheduledAction
  {
    /// <summary>
    /// The handler.
    /// </summary>
    InvocationHandler m_handler;

    /// <summary>
    /// The requester.
    /// </summary>
    public object requester;

    /// <summary>
    /// The delay.
    /// </summary>
    public long millisRemaining;
    
    public string tag;
    
    /// <summary>
    /// Handler for the callback.
    /// </summary>
    public InvocationHandler handler
    {
        get { return m_handler; }
        private set { m_handler = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduledAction"/> class.
    /// </summary>
    /// <param name='requester'>
    /// Requester.
    /// </param>
    /// <param name='delay'>
    /// Delay.
    /// </param>
    /// <param name='callback'>
    /// Handler.
    /// </param>
    /// <param name='tag'>
    /// Tag.
    /// </param>
    public ScheduledAction(object requester, long delay, InvocationHandler callback, string tag)
    {
      this.requester = requester;
      this.millisRemaining = delay;
      this.handler = callback;
      this.tag = tag;
    }
  }

  /// <summary>
  /// Scheduled dispatcher.
  /// </summary>
  public class ScheduledDispatcher : Singleton<ScheduledDispatcher>
  {
    /// <summary>
    /// The actions.
    /// </summary>
    List<ScheduledAction> m_actions = new List<ScheduledAction>();

    /// <summary>
    /// Locks the object before we update the list.
    /// </summary>
    object m_lockObj = new object();

    /// <summary>
    /// Gets or sets the actions.
    /// </summary>
    /// <value>
    /// The actions.
    /// </value>
    public List<ScheduledAction> actions
    {
      get { return m_actions; }
      private set { m_actions = value; }
    }

    /// <summary>
    /// Gets or sets the lock object.
    /// </summary>
    /// <value>
    /// The lock object.
    /// </value>
    public object lockObj
    {
      get { return m_lockObj; }
      private set { m_lockObj = value; }
    }

    /*!
    \fn void Dispatch (long delayMs, InvocationHandler handler) 
    \brief This function will schedule a handler to be called on the main thread later
    \param delayMs delayMs
    \param handler handler
  */
    public void Dispatch(long delayMs, InvocationHandler handler, string tag)
    {
      Dispatch(null, delayMs, handler, tag);
    }

    /*!
    \fn void Dispatch (object requester, long delayMs, InvocationHandler handler) 
    \param requester requester
    \param delayMs delayMs
    \param handler handler
    */
    public void Dispatch(object requester, long delayMs, InvocationHandler handler, string tag)
    {
      lock (m_lockObj)
      {
        m_actions.Add(new ScheduledAction(requester, delayMs, handler, tag));
      }
    }

    /*!
    \fn void DiscardActionForRequester (object requester) 
    \brief If the requester is discarded this method is used to stop scheduled actions from being called
    \param requester requester
  */
    public void DiscardActionForRequester(object requester)
    {
      lock (m_lockObj)
      {
        m_actions.RemoveAll(action => action.requester == requester);
      }
    }

    /// <summary>
    /// Discards all the actions.
    ///You should consider calling this function every time you change the level to guarantee
    /// that nothing scheduled from the previous level will be called when in the new one.
    /// </summary>
    public void DiscardAllActions()
    {
      lock (m_lockObj)
      {
        m_actions.Clear();
      }
    }
  }
}
