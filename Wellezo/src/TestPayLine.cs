/*
 * Test pay line with a public lineActive flag and a public TogglePayLine method that other
 * components can call.
 */
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.Assets;
using UnityEngine;
using Wellezo.Casino.Test;
using Wellezo.Poker.Slots.Common.UI;

public class TestPayLine : PayLine
{
    public bool lineActive;

    /// <summary>
    /// Toggles the pay line.
    /// </summary>
	public void TogglePayLine()
	{
		lineActive = !lineActive;
	}

	protected override bool isLineActive
	{
		get { return lineActive; }
	}
}
