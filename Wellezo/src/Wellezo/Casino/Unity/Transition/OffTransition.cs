/*
 * Concrete Transition that overrides Perform and adds a public TransitionOff method.
 */
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Casino.Unity.Transition
{
	public class OffTransition : Transition
	{
		public OffTransition()
		{
		}

		public override void Perform()
		{
		}

		public void TransitionOff()
		{
		}
	}
}
