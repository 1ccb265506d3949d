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
	
}
