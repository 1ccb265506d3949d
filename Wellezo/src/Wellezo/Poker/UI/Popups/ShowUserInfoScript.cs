/*
 * A Behaviour whose only member is Start, which Unity runs before its first frame.
 */
using UnityEngine;
using Wellezo.Casino.Unity;
using Behaviour = Wellezo.Casino.Unity.Behavior;

namespace Wellezo.Poker.UI.Popups
{
	public class ShowUserInfoScript : Behaviour
	{
		public void Start()
		{
		}
	}
}
