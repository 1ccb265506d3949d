using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Tracking.ZTrack;

namespace Wellezo.Casino.Unity
{
  /// <summary>
  /// Base class for the game's Unity behaviours.
  /// </summary>
  public partial class Behavior : MonoBehaviour
  {
    private const string TrackGenusCounter = "flow";
    private const string TrackGenusKingdom = "popup_dialog";

    /// <summary>
    /// Whether this behaviour logs its debug messages.
    /// </summary>
    public bool Debuggable;

    /// <summary>
    /// This behaviour as the component that is switched on once what it waits for is ready.
    /// </summary>
    protected Behaviour cachedComponent
    {
      get { return this; }
    }

    /// <summary>
    /// Makes a new child object of the given name under this object.
    /// </summary>
    public GameObject CreateChild(string name)
    {
      GameObject child = NGUITools.AddChild(gameObject);
      child.name = name;
      return child;
    }

    /// <summary>
    /// Makes an instance of the prefab as a child of this object.
    /// </summary>
    public GameObject CreateChild(GameObject prefab)
    {
      return NGUITools.AddChild(gameObject, prefab);
    }

    /// <summary>
    /// Sends the message by name to this object and its children; none of them has to handle it.
    /// </summary>
    public void Broadcast(string methodName)
    {
      BroadcastMessage(methodName, SendMessageOptions.DontRequireReceiver);
    }

    public void Broadcast(Dictionary<string, object> data)
    {
      Broadcast(new CheckableDictionary(data));
    }

    /// <summary>
    /// Counts an action of this view (a popup dialog's) in ZTrack, under the family and genus given.
    /// </summary>
    protected void TrackGenus(string family, string genus)
    {
      ZTrackPhpWrapper.Instance.TrackEvent(TrackGenusCounter, TrackGenusKingdom, null, null, family, genus);
    }

    /// <summary>
    /// The scene's object of that type, if one is there.
    /// </summary>
    protected static T Find<T>() where T : Object
    {
      return FindObjectOfType<T>();
    }

    /// <summary>
    /// The sprite that shows this button.
    /// </summary>
    protected void SetSprite(UISprite sprite)
    {
      SetMonitoredBehavior(sprite);
    }

    /// <summary>
    /// Presses on the widget's object reach this object's OnPress as well.
    /// </summary>
    protected void RegisterPressHandler(UIWidget widget)
    {
      if (widget.gameObject != gameObject)
      {
        UIEventListener.Get(widget.gameObject).onPress += (pressed, isDown) => SendMessage("OnPress", isDown, SendMessageOptions.DontRequireReceiver);
      }
    }

    /// <summary>
    /// Hands the data to the data-bound components of this object and its children.
    /// </summary>
    public void Broadcast(CheckableDictionary dictionary)
    {
      foreach (IDictionaryDataBindingUpdater updater in GetComponentsInChildren<IDictionaryDataBindingUpdater>(true))
      {
        updater.UpdateFromDictionary(dictionary);
      }
    }
  }
}
