/*
 * A serializable record of a popup's spin mode name, prefab name, title and body, plus a localize
 * flag.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	[System.Serializable]
	public class MachineTypePopupInfo
	{
		public string spinModeName;
		public string prefabName;
		public string title;
		public string body;
		public bool localize = false;
	}
}
