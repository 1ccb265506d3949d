/*
 * A Behavior whose press handler has an empty body.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.JumpPoker
{
	public class JumpSitFailureButton : Behavior
	{
		private void OnPress(bool isPressed)
		{
		}
	}
}
