/*
 * A Behavior subclass with no members of its own.
 */
using UnityEngine;
using Wellezo.Casino.Poker;
using Wellezo.Poker;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Debug
{
	public class BotCreatorButton : Behavior
	{
	}
}
