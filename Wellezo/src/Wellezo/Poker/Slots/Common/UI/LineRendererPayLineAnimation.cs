/*
 * A PayLineAnimation that draws pay lines with Unity LineRenderer objects. It loads a prefab by
 * name, keeps an array of line renderers under a container transform, and tracks whether it is
 * playing and its current alpha. Private helpers resize that array and place line end points from
 * pay line nodes plus an offset.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Poker.Slots.Common.Model;

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Provides functionality for line animation using line renderers
    /// </summary>
    public class LineRendererPayLineAnimation : PayLineAnimation
    {
        /// <summary>
        /// The asset name used to load the line renderer prefab; it can be changed in the
        /// inspector.
        /// </summary>
        public string lineRendererPrefabName = "Line Renderer";

        // depth of the line renderer- leave it at default 0 so the line won't show up in front of cabinet in stets2
        // which is beiing rendered inside the default view
        public int renderDepth = 0;

        /// <summary>
        /// Protected, so subclasses such as the flicker animation can reach the renderers directly.
        /// </summary>
        protected LineRenderer[] lineRenderers;
        protected bool isPlaying;
        /// <summary>
        /// Kept private, so subclasses see only the renderers and not the prefab.
        /// </summary>
        private GameObject lineRendererPrefab;
        /// <summary>
        /// The alpha value held by the animation, shared with subclasses.
        /// </summary>
        protected float currentAlpha;

        private Transform internalLineContainer;

        /// <summary>
        /// Subclasses can read the container, but only this class can assign it, because the setter
        /// is private.
        /// </summary>
        protected Transform lineContainer
        {
            get { return this.internalLineContainer; }
            private set { this.internalLineContainer = value; }
        }

        protected override void Start() { }

        protected override void OnDestroy() { }

        /// <summary>
        /// Load callback that receives the asset path and the asset; Object here is
        /// UnityEngine.Object, since System is not imported.
        /// </summary>
        private void OnLineRendererLoad(string assetPath, Object asset) { }

        protected override void PlayOnce() { }

        protected override void PlayLoop() { }

        protected override void Stop() { }

        protected void LineRendererAlpha(float val) { }

        /// <summary>
        /// The array is passed by ref, so the method can replace the caller's array with one of the
        /// new length.
        /// </summary>
        private void ResizeLineRendererArray(ref LineRenderer[] lines, int newLength, Transform lineContainer) { }

        /// <summary>
        /// Takes the renderers, the node positions, the list of nodes and a Vector3 offset that
        /// applies to the end points.
        /// </summary>
        private void PositionEndPoints(LineRenderer[] lines, PayLineNodePositionCollection nodePositions,
            IList<PayLineNode> nodes, Vector3 offset) { }
    }
}
