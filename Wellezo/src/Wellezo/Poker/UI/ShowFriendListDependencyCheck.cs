/*
 * Points the inherited dependency check at FriendPresenceFeature by setting featureName before
 * base.Awake runs.
 */
using UnityEngine;

using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.FriendPresence;

namespace Wellezo.Poker.UI
{
	public class ShowFriendListDependencyCheck : FeatureDependencyCheck
	{
		public override void Awake() {
			featureName = FriendPresenceFeature.Name;
			base.Awake();
		}
	}
}
