/*
 * A Behavior whose constructor, Start and OnDestroy all have empty bodies.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity
{
  public class LockedPosition : Behavior
  {
    public LockedPosition()
    {
    }
    
    protected void Start()
    {
    }
    
    protected void OnDestroy()
    {
    }
  }
}
