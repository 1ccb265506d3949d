/*
 * Abstract transition component: subclasses implement Perform, and a flag marks transitions that
 * must end before a screen transition.
 */
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Casino.Unity.Transition
{
	public abstract class Transition : Behavior
	{
		public bool MustFinishBeforeScreenTransition;

		public abstract void Perform();

		private void RegisterWithScreenManager()
		{
		}

		private void UnregisterWithScreenManager()
		{
		}
	}
}
