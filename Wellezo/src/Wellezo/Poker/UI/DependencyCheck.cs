/*
 * Base for one-time checks that run as a coroutine from Awake. Subclasses provide CheckDependency
 * and wasSuccessful. When the check finishes, the result is copied into checkWasSuccessful before
 * alreadyChecked is set, so a poller that sees alreadyChecked reads the final result.
 */
using System;
using System.Collections;

using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI
{
    public abstract class DependencyCheck : Behavior
    {
        private bool isChecked;
        private bool isSuccessful;

        public bool alreadyChecked
        {
            private set
            {
                isChecked = value;
            }
            get
            {
                return isChecked;
            }
        }

        public bool checkWasSuccessful
        {
            private set
            {
                isSuccessful = value;
            }
            get
            {
                return isSuccessful;
            }
        }

        protected abstract bool wasSuccessful
        {
            get;
        }

        protected abstract IEnumerator CheckDependency();

        public virtual void Awake()
        {
            // Runs once per Awake; deactivating the object stops the coroutine and leaves
            // alreadyChecked false.
            this.StartCoroutine(this.RunCheck());
        }

        /// <summary>
        /// Hands the check's result to the callback once the check has finished.
        /// </summary>
        public void CheckForSuccess(Action<bool> callback)
        {
            this.StartCoroutine(this.WaitForResult(callback));
        }

        private IEnumerator WaitForResult(Action<bool> callback)
        {
            while (!this.alreadyChecked)
            {
                yield return null;
            }

            callback(this.checkWasSuccessful);
        }

        private IEnumerator RunCheck()
        {
            yield return this.StartCoroutine(this.CheckDependency());

            this.checkWasSuccessful = this.wasSuccessful;
            this.alreadyChecked = true;
        }
    }
}
