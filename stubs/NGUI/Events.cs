// Stand-in for NGUI's event plumbing (EventDelegate, UIEventListener, UICamera): callbacks kept in lists
// or delegates and run when the event happens. Events arrive as messages sent to the object (OnClick);
// there is no touch or mouse input.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A callback kept in an event list and run by Execute.</summary>
public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public void Execute()
	{
		if (mCallback != null) mCallback();
	}

	/// <summary>Adds the callback to the list unless it is there already.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list != null && !list.Exists(d => d.mCallback == callback)) list.Add(new EventDelegate(callback));
	}

	/// <summary>Takes the callback out of the list.</summary>
	public static void Remove(List<EventDelegate> list, Callback callback)
	{
		if (list != null) list.RemoveAll(d => d.mCallback == callback);
	}

	/// <summary>Runs every callback of the list, in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null) del.Execute();
		}
	}
}

/// <summary>Added to an object to hand its events to plain delegates.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	private void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	private void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>The camera that turns input into events sent to the objects under it.</summary>
public class UICamera : MonoBehaviour
{
	/// <summary>Sends the event to the object, as a message that needs no receiver.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
