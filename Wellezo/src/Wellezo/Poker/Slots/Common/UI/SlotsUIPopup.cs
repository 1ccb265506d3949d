/*
 * The popups of the slots UI: which popup prefab a config names, and the texts an error popup
 * shows (localized or as given).
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	public static class SlotsUIPopup
	{
		public class Config
		{
			public static readonly Config MachineErrorPopupConfig = new Config("MachineErrorPopup");

			public readonly string prefabName;

			public Config(string prefabName)
			{
				this.prefabName = prefabName;
			}
		}
	}

	public class PopUpConfigData
	{
		public string errorTitle;
		public string errorBody;
		public bool localize = true;
	}
}
