/*
 * Runs its own SetMaterialColor once on Awake; the new modifier hides any inherited member of that
 * name.
 */
using Wellezo.Casino.Unity;
using UnityEngine;

namespace Wellezo.Poker.Shaders
{
    public class InstanceMaterial : Behavior
    {
        private void Awake()
        {
            SetMaterialColor();
        }

        private new void SetMaterialColor()
        {
        }
    }
}
