/*
 * Console command object that sends typed packet text to the Zoom server.
 */
using UnityEngine;
using Wellezo.Casino.Zoom;
using Wellezo.Casino.Platform.Zoom.Packets;

public class ConsoleSendZoomCommand 
{

	public ConsoleSendZoomCommand()
	{
	}

	/// <summary>
	/// Sends the packet text as it is typed on the app's Zoom session.
	/// </summary>
	public string Run(string packet)
	{
		ZoomFeature feature = Wellezo.Casino.CasinoApp.Instance == null ? null : Wellezo.Casino.CasinoApp.Instance.features.GetFeature<ZoomFeature>(ZoomFeature.Name);
		if (feature == null || feature.zoomSession == null)
		{
			return "No Zoom session.";
		}
		feature.zoomSession.SendMessage(packet);
		return "Sent to Zoom: " + packet;
	}
	
}
