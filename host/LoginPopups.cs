// The start (not part of the game): the banned popup's prefab as the Login screen's popup would hold it (its title,
// body and the terms, contact, accept-penalty and cancel buttons with their labels); it prints what it shows.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;

namespace Host
{
	public class LoginPopups : MonoBehaviour
	{
		public static void Add()
		{
			GameObject holder = new GameObject("Login popup prefabs");
			holder.SetActive(false);
			DontDestroyOnLoad(holder);
			GameObject prefab = NGUITools.AddChild(holder);
			prefab.name = "BannedPopup";
			BannedPopup popup = prefab.AddComponent<BannedPopup>();
			popup.titleLabel = prefab.AddComponent<UILabel>();
			popup.bodyLabel = NGUITools.AddChild(prefab).AddComponent<UILabel>();
			BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
			foreach (string button in new[] { "tos", "contactUs", "acceptPenalty", "cancel" })
			{
				GameObject part = NGUITools.AddChild(prefab);
				part.name = button;
				part.AddComponent<BoxCollider>();
				typeof(BannedPopup).GetField(button + "Button").SetValue(popup, part);
				FieldInfo label = typeof(BannedPopup).GetField(button + (button == "acceptPenalty" ? "Label" : "ButtonLabel"), field);
				if (label != null)
				{
					label.SetValue(popup, part.AddComponent<UILabel>());
				}
			}
			popup.contactUsButton.AddComponent<UIImageButtonBT>();
			typeof(BannedPopup).GetField("contactUsButtonSprite", field).SetValue(popup, popup.contactUsButton.AddComponent<UISprite>());
			prefab.AddComponent<LoginPopups>();
			StandInPlayer.AddAsset(prefab.name, prefab);
		}

		private IEnumerator Start()
		{
			yield return null;
			BannedPopup popup = GetComponent<BannedPopup>();
			Console.WriteLine("[Host] Banned popup: {0} / {1} / accept penalty: {2}, cancel: {3}", popup.PopupTitle, popup.Body,
				popup.acceptPenaltyButton.activeSelf, popup.cancelButton.activeSelf);
		}
	}
}
