/*
 * Fades a chiclet's widgets out and in. The widget list and the two durations are set in the
 * inspector, and isFadeOutStarted records whether a fade-out has begun. The fade-out and fade-in
 * triggers are virtual, so subclasses can replace either one. The widgets' original color is
 * recorded so that it can be set back later.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.Table.PlayerChiclet
{
    public class PlayerChicletFadeAnimation : Behavior
    {
        [SerializeField]
        private List<UIWidget> affectedWidgets;

        [SerializeField]
        private float fadeOutDuration;
        [SerializeField]
        private float fadeInDuration;
        
        /// <summary>
        /// True once a fade-out has begun.
        /// </summary>
        private bool isFadeOutStarted = false;

        public PlayerChicletFadeAnimation()
        {
        }

        #region Animation Triggers

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnDestroy()
        {
        }

        private void RecordOriginalColor()
        {
        }

        /// <summary>
        /// Virtual; a subclass may supply its own fade-out.
        /// </summary>
        public virtual void PlayChicletFadeOutAnimation()
        {
        }

        public virtual void PlayChicletFadeInAnimation()
        {
        }

        private void SetColorOfAffectedWidgets(Color newColor)
        {
        }

        private void OnGameEventHandler(string eventName, CheckableDictionary data)
        {
        }

        #endregion
    }
}
