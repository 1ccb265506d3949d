using System.Collections.Generic;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.SpecialEffects
{
  public class AutoRemoveParticleSystem : Behavior
  {
    private List<UnityEngine.ParticleSystem> activeParticleSystems;

    public AutoRemoveParticleSystem()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// Kill this instance most likely to be used with
    /// cancelAll UIEvent this will stop any particle effects
    /// </summary>
    public void Kill()
    {
    }
    
    private void CullDeadParticleSystems()
    {
    }
  }
}
