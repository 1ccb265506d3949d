// Stand-in for the Tapjoy SDK's plug-in entry point and callback types (not the real SDK). The ad service is not
// reachable here: a connect request fails at once (connectCallFailed), so no event is sent, no content is ever
// available and no video is shown.
using System;
using System.Collections.Generic;

public enum TapjoyViewType
{
	FULLSCREEN_AD,
	VIDEO_AD
}

/// <summary>What an event's content asks the app to do (a reward, a purchase); the app completes or cancels it.</summary>
public class TapjoyEventRequest
{
}

/// <summary>The callbacks of an event's life: sent, content ready, shown, closed, and actions it asks for.</summary>
public interface ITapjoyEvent
{
	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);

	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);

	void ContentDidAppear(TapjoyEvent tapjoyEvent);

	void ContentDidDisappear(TapjoyEvent tapjoyEvent);

	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request);
}

public static class TapjoyPlugin
{
	public static event Action connectCallSucceeded;

	public static event Action connectCallFailed;

	/// <summary>Connects the app to the ad service; here the service cannot be reached.</summary>
	public static void RequestTapjoyConnect(string appId, string secretKey, Dictionary<string, object> options)
	{
		if (connectCallFailed != null)
		{
			connectCallFailed();
		}
	}
}
