/*
 * Holds a list of prefab names on a game object.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	public class PrefabDependency : Behavior
	{
		public string[] PrefabNames;
	}
}
