// Stand-in for NGUI's panels and scrolling (UIPanel, UIScrollView, UIDragScrollView, SpringPanel): they hold
// the clip region, depth and scroll state the game sets and reads, and move the content as the game asks.
// Nothing is drawn and there is no touch input.
using UnityEngine;

public class UIPanel : UIRect
{
	private Vector4 mClipRegion;

	public int depth;
	public bool anchorOffset;
	public int startingRenderQueue = 3000;
	public Vector2 clipSoftness;

	/// <summary>How far the content has been scrolled, so that the clip region stays in place.</summary>
	internal Vector2 clipOffset;

	/// <summary>The clip region: centre (x, y) and size (z, w); a zero size means no clipping.</summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRegion; }
		set
		{
			mClipRegion = value;
			mWidth = Mathf.RoundToInt(value.z);
			mHeight = Mathf.RoundToInt(value.w);
		}
	}

	internal bool clips { get { return mClipRegion.z > 0f && mClipRegion.w > 0f; } }

	/// <summary>The clip region in the panel's own space.</summary>
	internal Bounds clipBounds
	{
		get
		{
			Vector3 center = new Vector3(mClipRegion.x + clipOffset.x, mClipRegion.y + clipOffset.y, 0f);
			return new Bounds(center, new Vector3(mClipRegion.z - clipSoftness.x * 2f, mClipRegion.w - clipSoftness.y * 2f, 0f));
		}
	}

	/// <summary>The panel the transform draws in: its own or its nearest parent's.</summary>
	public static UIPanel Find(Transform trans)
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null) return panel;
		}
		return null;
	}

	public void GetPanelRectInfo(out PanelRectInfo info)
	{
		info = new PanelRectInfo { clips = clips, clipBounds = clipBounds };
	}

	/// <summary>Rebuilds the panel's draw calls; nothing is drawn, so there is nothing to rebuild.</summary>
	public void Refresh() { }

	public bool IsVisible(UIWidget w)
	{
		if (w == null || !w.enabled || !w.gameObject.activeInHierarchy) return false;
		if (!clips) return true;
		Bounds wb = w.BoundsIn(transform);
		Bounds cb = clipBounds;
		return wb.max.x >= cb.min.x && wb.min.x <= cb.max.x && wb.max.y >= cb.min.y && wb.min.y <= cb.max.y;
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public delegate void OnDragNotification();

	private UIPanel mPanel;
	private bool mPressed;

	public Movement movement;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public Vector3 currentMomentum = Vector3.zero;
	public OnDragNotification onDragFinished;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	/// <summary>The bounds of the widgets in the content, in the scroll view's space.</summary>
	public Bounds bounds { get { return UIWidget.BoundsOf(transform, transform); } }

	/// <summary>Whether the content is larger than the clip region along the scrolling axis.</summary>
	public bool shouldMove
	{
		get
		{
			if (panel == null || !panel.clips) return false;
			Vector3 contentSize = bounds.size;
			Vector3 clipSize = panel.clipBounds.size;
			return movement == Movement.Horizontal ? contentSize.x > clipSize.x : contentSize.y > clipSize.y;
		}
	}

	/// <summary>Moves the content; the clip region stays where it is.</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null) panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	/// <summary>A press starts a drag; letting go ends it and raises onDragFinished.</summary>
	public void Press(bool pressed)
	{
		bool wasPressed = mPressed;
		mPressed = pressed;
		if (pressed)
		{
			currentMomentum = Vector3.zero;
		}
		else if (wasPressed && onDragFinished != null)
		{
			onDragFinished();
		}
	}

	/// <summary>One drag step: the content moves by the current momentum along the scrolling axis.</summary>
	public void Drag()
	{
		MoveRelative(movement == Movement.Horizontal ? new Vector3(currentMomentum.x, 0f, 0f) : new Vector3(0f, currentMomentum.y, 0f));
	}

	/// <summary>Puts the content's pivot corner back on the clip region's same corner.</summary>
	public void ResetPosition()
	{
		if (panel == null || !panel.clips) return;
		Bounds content = bounds;
		Bounds clip = panel.clipBounds;
		Vector2 po = UIWidget.PivotOffset(contentPivot);
		Vector3 contentCorner = new Vector3(Mathf.Lerp(content.min.x, content.max.x, po.x), Mathf.Lerp(content.min.y, content.max.y, po.y), 0f);
		Vector3 clipCorner = new Vector3(Mathf.Lerp(clip.min.x, clip.max.x, po.x), Mathf.Lerp(clip.min.y, clip.max.y, po.y), 0f);
		Vector3 delta = clipCorner - contentCorner;
		MoveRelative(movement == Movement.Horizontal ? new Vector3(delta.x, 0f, 0f) : new Vector3(0f, delta.y, 0f));
	}
}

/// <summary>Lets a drag on its object scroll the given scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
	public int depthOverride;
}

/// <summary>Springs a panel's content to a target position over a few frames, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	private void Update()
	{
		UIScrollView sv = GetComponent<UIScrollView>();
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((target - after).magnitude < 0.01f) after = target;
		if (sv != null) sv.MoveRelative(after - before);
		else transform.localPosition = after;
		if (after == target)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}
