using UnityEngine;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Base class for the game's Unity behaviours.
  /// </summary>
  public class Behavior : MonoBehaviour
  {
  }
}
