using UnityEngine;

namespace Wellezo.Casino.Unity.Audio
{
  /// <summary>
  /// Play a random sound from the attached AudioSource.
  /// </summary>
  [RequireComponent(typeof(AudioSource))]
  public class RandomSoundPlayback : Behavior
  {
    public AudioClip[] soundClipPool;

    /// <summary>
    /// Plays the sound.
    /// </summary>
    public void PlaySound()
    {
    }
  }
}
