/*
 * Holds particle source objects and plays one chosen by index; the documented range of 0 to 2
 * means three entries are expected.
 */
using UnityEngine;

public class ChipParticlePlayer : MonoBehaviour
{
    /// <summary>
    /// Particle sources
    /// </summary>
    public GameObject[] Particles;

    /// <summary>
    /// Plays the particle.
    /// </summary>
    /// <param name="i">Index to play, 0 - 2</param>
    public void PlayParticle(int i)
    {
    }
}
