using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// Shows popups by their prefab's name, as the config says, and hands each one to its caller once shown; keeps
	/// those shown until they are dismissed, hidden or all closed.
	/// </summary>
	public class PopupController
	{
		/// <summary>
		/// The colour of the layer behind a modal popup.
		/// </summary>
		public Color modalLayerColor = new Color(0f, 0f, 0f, 0.5f);

		/// <summary>
		/// The game event sent (GlobalServices) when all popups are closed.
		/// </summary>
		public const string AllCloseEventName = "AllPopupsClosed";

		private readonly List<Popup> shown = new List<Popup>();
		private UITable bannerTable;

		public void Show(string popupName, PopupConfig config, Action<GameObject> shownHandler)
		{
			GameObject prefab = Resources.Load(popupName) as GameObject;
			if (prefab == null)
			{
				Log.Warning("No popup prefab " + popupName);
				return;
			}
			GameObject instance = UnityEngine.Object.Instantiate(prefab);
			instance.SetActive(true);
			UnityEngine.Object.DontDestroyOnLoad(instance);
			if (config != null && config.isPositionPinned)
			{
				// A banner stays at its place: banners stack in one table, one under the other.
				if (bannerTable == null)
				{
					bannerTable = new GameObject("Banners").AddComponent<UITable>();
					UnityEngine.Object.DontDestroyOnLoad(bannerTable.gameObject);
				}
				instance.transform.parent = bannerTable.transform;
			}
			Popup popup = instance.GetComponentInChildren<Popup>(true);
			if (popup != null)
			{
				shown.Add(popup);
				popup.dismissed += (sender, args) => shown.Remove(sender);
				if (config != null && popup.backgroundGameObject != null)
				{
					popup.backgroundGameObject.SetActive(config.ShowBackPlate || config.showModalEffect);
				}
				popup.Display();
			}
			if (shownHandler != null)
			{
				shownHandler(instance);
			}
		}

		public void Hide(Popup popup)
		{
			if (popup != null && shown.Contains(popup))
			{
				popup.Dismiss();
			}
		}

		public void ClosePopups()
		{
			foreach (Popup popup in shown.ToArray())
			{
				popup.Dismiss();
			}
			Wellezo.Casino.Common.GlobalServices.Instance.SendGameEvent(AllCloseEventName, null, null);
		}
	}
}
