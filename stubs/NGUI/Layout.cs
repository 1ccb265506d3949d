// Stand-in for NGUI's layout components (UIGrid, UITable, UIAnchor, UIRoot): UIGrid and UITable place their
// active children when repositioned; UIAnchor and UIRoot are only looked up and held by the game.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Places its active children in a row, one cell apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	private void Start() { Reposition(); }

	private void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(cellWidth * i, 0f, child.localPosition.z);
			i++;
		}
	}
}

/// <summary>Stacks its active children downwards, each below the widgets of the one before.</summary>
public class UITable : MonoBehaviour
{
	private void Start() { Reposition(); }

	protected virtual void Sort(List<Transform> list)
	{
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
	}

	public void Reposition()
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform)
		{
			if (child.gameObject.activeSelf) children.Add(child);
		}
		Sort(children);
		float y = 0f;
		foreach (Transform child in children)
		{
			child.localPosition = new Vector3(0f, y, child.localPosition.z);
			Bounds b = UIWidget.BoundsOf(transform, child);
			if (b.size.y > 0f)
			{
				child.localPosition += new Vector3(0f, y - b.max.y, 0f);
				y -= b.size.y;
			}
		}
	}
}

/// <summary>Keeps its object at a side or corner of its container.</summary>
public class UIAnchor : MonoBehaviour { }

/// <summary>The root of the interface.</summary>
public class UIRoot : MonoBehaviour { }
