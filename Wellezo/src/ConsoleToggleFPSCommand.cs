/*
 * Console command object that shows or hides the frame-rate display.
 */
using UnityEngine;

public class ConsoleToggleFPSCommand {

	public ConsoleToggleFPSCommand()
	{
	}

	/// <summary>
	/// on/true shows the frame-rate display (made the first time), off/false hides it.
	/// </summary>
	public string Run(string s)
	{
		string value = s.Trim().ToLowerInvariant();
		bool show = value == "on" || value == "true";
		if (!show && value != "off" && value != "false")
		{
			return "on/true shows, off/false hides";
		}
		HudFps fps = (HudFps)Object.FindObjectOfType(typeof(HudFps));
		if (fps == null && show)
		{
			fps = new GameObject("HUDFPS").AddComponent<HudFps>();
		}
		if (fps != null)
		{
			fps.enabled = show;
		}
		return show ? "FPS shown" : "FPS hidden";
	}
	
}
