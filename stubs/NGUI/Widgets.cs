// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UITexture, UIAtlas): plain components that
// hold the size, pivot, depth, colour, text and sprite values the game sets and reads. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public enum AnchorUpdate { OnStart, OnAwake }

	/// <summary>An anchor of one side of the rectangle.</summary>
	public class AnchorPoint { }

	public AnchorUpdate updateAnchors;

	protected int mWidth = 100;
	protected int mHeight = 100;
	private float mAlpha = 1f;

	public Transform cachedTransform { get { return transform; } }

	public int width { get { return mWidth; } set { mWidth = value; } }

	public int height { get { return mHeight; } set { mHeight = value; } }

	public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }

	public virtual void SetRect(float x, float y, float width, float height)
	{
		mWidth = Mathf.RoundToInt(width);
		mHeight = Mathf.RoundToInt(height);
	}

	protected virtual void Awake() { }

	protected void Start()
	{
		OnStart();
		OnAnchor();
	}

	/// <summary>Called once on Start.</summary>
	protected virtual void OnStart() { }

	/// <summary>Called when the anchors are updated; the stand-in has no layout pass, so this happens once on Start.</summary>
	protected virtual void OnAnchor() { }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	private Color mColor = Color.white;
	private Pivot mPivot = Pivot.Center;

	public int depth;
	public bool enableRectClipping;
	/// <summary>The triangles' vertex indices that OnFill adds beside its vertices.</summary>
	public BetterList<int> indices = new BetterList<int>();

	private Shader mShader;

	public virtual Material material { get; set; }

	public virtual Shader shader { get { return mShader; } set { mShader = value; } }

	/// <summary>Sizes the widget to its art; the stand-in has no art, so the size stays.</summary>
	public virtual void MakePixelPerfect() { }

	public Color color { get { return mColor; } set { mColor = value; } }
	public float aspectRatio { get { return mHeight == 0 ? 0f : (float)mWidth / mHeight; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public Pivot rawPivot { get { return mPivot; } set { mPivot = value; } }

	/// <summary>Where the pivot sits within the rectangle: (0,0) bottom-left to (1,1) top-right.</summary>
	public Vector2 pivotOffset { get { return PivotOffset(mPivot); } }

	public int raycastDepth { get { return depth; } }

	/// <summary>The rectangle's centre in the widget's own space.</summary>
	public Vector2 localCenter
	{
		get
		{
			Vector2 po = pivotOffset;
			return new Vector2((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight);
		}
	}

	public void GetRect(ref int width, ref int height)
	{
		width = mWidth;
		height = mHeight;
	}

	/// <summary>Fills the geometry buffers; nothing is drawn, so there is no geometry to add.</summary>
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }

	internal static Vector2 PivotOffset(Pivot pivot)
	{
		float x = pivot == Pivot.TopLeft || pivot == Pivot.Left || pivot == Pivot.BottomLeft ? 0f
			: pivot == Pivot.TopRight || pivot == Pivot.Right || pivot == Pivot.BottomRight ? 1f : 0.5f;
		float y = pivot == Pivot.BottomLeft || pivot == Pivot.Bottom || pivot == Pivot.BottomRight ? 0f
			: pivot == Pivot.TopLeft || pivot == Pivot.Top || pivot == Pivot.TopRight ? 1f : 0.5f;
		return new Vector2(x, y);
	}

	/// <summary>The widget's rectangle in the space of the given transform (its four corners' bounds).</summary>
	internal Bounds BoundsIn(Transform relativeTo)
	{
		Vector2 po = pivotOffset;
		float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
		Vector3[] corners =
		{
			new Vector3(x0, y0, 0f), new Vector3(x0 + mWidth, y0, 0f),
			new Vector3(x0, y0 + mHeight, 0f), new Vector3(x0 + mWidth, y0 + mHeight, 0f)
		};
		Bounds b = new Bounds(relativeTo.InverseTransformPoint(transform.TransformPoint(corners[0])), Vector3.zero);
		for (int i = 1; i < corners.Length; i++) b.Encapsulate(relativeTo.InverseTransformPoint(transform.TransformPoint(corners[i])));
		return b;
	}

	/// <summary>The bounds of the active widgets under content, in the space of relativeTo; empty when there are none.</summary>
	internal static Bounds BoundsOf(Transform relativeTo, Transform content)
	{
		bool any = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			Bounds wb = w.BoundsIn(relativeTo);
			if (!any) { b = wb; any = true; continue; }
			b.Encapsulate(wb.min);
			b.Encapsulate(wb.max);
		}
		return b;
	}
}

public class UILabel : UIWidget
{
	public string text;
	public int fontSize = 16;
}

public class UISprite : UIWidget
{
	private float mFillAmount = 1f;

	public UIAtlas atlas;
	public string spriteName;

	/// <summary>How much of the sprite is shown, 0 to 1.</summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	/// <summary>The sprite's own size in its atlas.</summary>
	public int spriteWidth { get; set; }
	public int spriteHeight { get; set; }
}

/// <summary>The four border sizes of a texture.</summary>
public struct UIEdge { }

public class UITexture : UIWidget
{
	private Texture mTexture;

	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
	public Rect outerUV = new Rect(0f, 0f, 1f, 1f);
	public UIEdge border;

	public virtual Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public float Width { get { return mWidth; } set { mWidth = Mathf.RoundToInt(value); } }
	public float Height { get { return mHeight; } set { mHeight = Mathf.RoundToInt(value); } }
}

public class UIAtlas : MonoBehaviour
{
	public Texture texture;
}
