/*
 * A RandomSoundPlayback subclass whose constructor and Start have empty bodies, so it adds nothing
 * of its own.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.Audio
{
  public class AutomaticRandomSoundPlayback : RandomSoundPlayback
  {
    public AutomaticRandomSoundPlayback()
    {
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
    }
  }
}
