// Stand-in for NGUI's helpers (NGUITools, BetterList): object creation, activation and hierarchy tests on
// the stand-in engine's objects, and the growable list that widgets fill with geometry.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Creates an empty child object under the parent.</summary>
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Creates a copy of the prefab under the parent, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		if (go != null && parent != null)
		{
			go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>Destroys the object, taking a game object out of its parent at once.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.SetParent(null);
		Object.Destroy(obj);
	}

	/// <summary>Whether child is the parent itself or sits anywhere under it.</summary>
	public static bool IsChild(Transform parent, Transform child)
	{
		if (parent == null || child == null) return false;
		return child.IsChildOf(parent);
	}
}

/// <summary>A list that grows its buffer as items are added.</summary>
public class BetterList<T>
{
	public T[] buffer;
	public int size;

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length)
		{
			T[] grown = new T[buffer == null ? 32 : buffer.Length * 2];
			if (buffer != null) System.Array.Copy(buffer, grown, size);
			buffer = grown;
		}
		buffer[size++] = item;
	}
}
