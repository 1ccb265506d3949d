/*
 * Concrete Transition that overrides Perform and adds a public TransitionOn method.
 */
namespace Wellezo.Casino.Unity.Transition
{
	public class OnTransition : Transition
	{
		public OnTransition()
		{
		}

		public override void Perform()
		{
		}

		public void TransitionOn()
		{
		}
	}
}
