/*
 * Waits for a DependencyCheck to finish, then turns the target on when it succeeded and off
 * otherwise, or the reverse with deactivateInstead. A GameObject target is set active and a
 * Behaviour target is enabled; any other object type is left unchanged.
 */
using System.Collections;

using UnityEngine;

using Wellezo.Casino.Unity;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI
{
    public class DependencyActivator : Behavior
    {
        public Object target;
        public DependencyCheck dependency;
        public bool deactivateInstead;

        public void OnEnable()
        {
            this.CheckAssertions();

            if (this.dependency != null)
            {
                // A Unity coroutine runs up to its first yield at once, so an already-finished
                // check is applied during this OnEnable.
                this.StartCoroutine(this.WaitForDependency());
            }
        }

        public void OnDisable()
        {
            // Disabling cancels a pending wait, and the next enable starts it again.
            this.StopAllCoroutines();
        }

        protected virtual void CheckAssertions()
        {
            Loggers.Behavior.ErrorIf(this.target == null, "DependencyActivator needs a target");
            Loggers.Behavior.ErrorIf(this.dependency == null, "DependencyActivator needs a dependency");
        }

        protected virtual void SetActive(Object target, bool active)
        {
            GameObject targetObject = target as GameObject;
            if (targetObject != null)
            {
                targetObject.SetActive(active);
                return;
            }

            Behaviour targetBehaviour = target as Behaviour;
            if (targetBehaviour != null)
            {
                targetBehaviour.enabled = active;
            }
        }

        private IEnumerator WaitForDependency()
        {
            while (!this.dependency.alreadyChecked)
            {
                yield return null;
            }

            bool active = this.dependency.checkWasSuccessful;
            if (this.deactivateInstead)
            {
                // Example: a successful check with deactivateInstead set makes active false, so
                // the target is turned off.
                active = !active;
            }

            this.SetActive(this.target, active);
        }
    }
}
