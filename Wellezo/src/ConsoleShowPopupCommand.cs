/*
 * Console command object that shows a named popup, optionally with arguments.
 */
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.UI.Popups;

public class ConsoleShowPopupCommand
{

	public ConsoleShowPopupCommand()
	{
	}

	/// <summary>
	/// The first word names the popup shown.
	/// </summary>
	public string Run(string s)
	{
		string name = s.Trim().Split(' ')[0];
		if (name.Length == 0)
		{
			return "Ex: popup PlayerInfoDialog";
		}
		PopupManager.Instance.ShowPopup(name);
		return "Showing popup " + name;
	}
}
