using UnityEngine;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Base class for the game's Unity behaviours.
  /// </summary>
  public class Behavior : MonoBehaviour
  {
    /// <summary>
    /// Sends the message by name to this object and its children; none of them has to handle it.
    /// </summary>
    public void Broadcast(string methodName)
    {
      BroadcastMessage(methodName, SendMessageOptions.DontRequireReceiver);
    }
  }
}
