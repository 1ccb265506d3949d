/*
 * Tags a child object with the resource name of the prefab that ScreenPrefabDependencies loads in
 * its place.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity
{
	public class PrefabMarker : Behavior
	{
		public string prefabName;
	}
}
