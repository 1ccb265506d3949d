// Stand-in for the Tapjoy SDK's event (a placement the app asks the ad service about). The ad service
// is not reachable here, so an event is never sent and carries nothing.
public class TapjoyEvent
{
}
