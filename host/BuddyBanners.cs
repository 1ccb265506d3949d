// The start (not part of the game): the buddy banners as their prefabs would hold them (the banner with its label and
// buttons), and the player's tap on a buddy request's accept button once the banner shows; after a new buddy, the
// friend list the game has reloaded is printed.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Features.Buddies;

namespace Host
{
	public class BuddyBanners : MonoBehaviour
	{
		/// <summary>Hands the player the two banners' prefabs under their popup names.</summary>
		public static void Add()
		{
			GameObject holder = new GameObject("Buddy banner prefabs");
			holder.SetActive(false);
			GameObject request = NGUITools.AddChild(holder);
			BuddyRequestBanner banner = request.AddComponent<BuddyRequestBanner>();
			BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(BuddyRequestBanner).GetField("notificationLabel", field).SetValue(banner, request.AddComponent<UILabel>());
			typeof(BuddyRequestBanner).GetField("acceptButton", field).SetValue(banner, NGUITools.AddChild(request));
			typeof(BuddyRequestBanner).GetField("declineButton", field).SetValue(banner, NGUITools.AddChild(request));
			request.AddComponent<BuddyBanners>();
			StandInPlayer.AddAsset(BuddyRequestFeature.BuddyRequestPopupName, request);
			GameObject accepted = NGUITools.AddChild(holder);
			accepted.AddComponent<OneImageBanner>().bodyLabel = accepted.AddComponent<UILabel>();
			accepted.AddComponent<BuddyBanners>();
			StandInPlayer.AddAsset(BuddyRequestFeature.BuddyAcceptedPopupName, accepted);
		}

		private IEnumerator Start()
		{
			yield return new WaitForSeconds(0.2f);
			BuddyRequestBanner request = GetComponent<BuddyRequestBanner>();
			if (request == null)
			{
				Console.WriteLine("[Host] New buddy banner: " + GetComponent<UILabel>().text);
				// The game reloads its friend list on a new buddy.
				yield return new WaitForSeconds(1f);
				FriendListFeature.GetSafe((feature, name, successful) => Console.WriteLine("[Host] My friend list: " + ProfileScene.Friends(feature as FriendListFeature)));
				yield break;
			}
			Console.WriteLine("[Host] Buddy request from {0}: accept", request.playerZid);
			transform.GetChild(0).gameObject.SendMessage("OnPress", false);
		}
	}
}
