using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity
{
  public delegate void SwarmDelegate();

  public partial class Behavior
  {
    /// <summary>
    /// Runs the action on this behaviour's object after the delay, in seconds.
    /// </summary>
    public Coroutine StartCoroutine(SwarmDelegate action, float delay)
    {
      return StartCoroutine(RunAfter(action, delay));
    }

    private static IEnumerator RunAfter(SwarmDelegate action, float delay)
    {
      if (delay > 0.0f)
      {
        yield return new WaitForSeconds(delay);
      }
      action();
    }

    /// <summary>
    /// The behaviour that shows this one (e.g. a reel symbol's sprite).
    /// </summary>
    protected MonoBehaviour monitoredBehavior { get; private set; }

    protected void SetMonitoredBehavior(MonoBehaviour behavior)
    {
      monitoredBehavior = behavior;
    }
  }
}
