/*
 * A ReelSymbol subclass with a minimum and a maximum fill value set in the inspector. It has an
 * Expand entry point and a private setter that applies a float fill value.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
    public class ExpandingSymbol : ReelSymbol
    {
        public float minimumFillValue;
        public float maximumFillValue;

        /// <summary>
        /// Overrides the Awake method of ReelSymbol, which Unity calls when the object is loaded.
        /// </summary>
        protected override void Awake() { }

        public void Update() { }

        public void Expand() { }

        private void SetSpriteFill(float value) { }
    }
}
