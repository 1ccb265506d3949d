// Stand-in for the NGUI side of the particle widget (UIParticleSystem): the panel's clip rectangle (PanelRectInfo),
// the widget's clip parameters (WidgetClipParams) and the particle-to-mesh builder (ParticleMeshBuilder). Nothing
// is drawn: the engine stand-in's particle systems hold no particles, so the builder yields none; the clip
// parameters map world points into the panel's space and tell a point outside its clip region.
using System.Collections.Generic;
using UnityEngine;

public struct PanelRectInfo
{
	public bool clips;
	/// <summary>The clip region in the panel's own space.</summary>
	public Bounds clipBounds;
}

public class WidgetClipParams
{
	public Matrix4x4 worldToRenderMatrix;
	private PanelRectInfo rect;

	public static WidgetClipParams FromClipInfo(PanelRectInfo rectInfo, UIPanel panel, Vector2 pivotOffset)
	{
		return new WidgetClipParams { rect = rectInfo, worldToRenderMatrix = panel.transform.worldToLocalMatrix };
	}

	/// <summary>True when the point (in the panel's space) lies outside the clip region.</summary>
	public bool adjustVertex(ref Vector3 vertex)
	{
		Bounds b = rect.clipBounds;
		return rect.clips && (vertex.x < b.min.x || vertex.x > b.max.x || vertex.y < b.min.y || vertex.y > b.max.y);
	}
}

public static class ParticleMeshBuilder
{
	public class ParticleMesh
	{
		public List<Vector3> Verticies = new List<Vector3>();
		public List<Vector2> UVs = new List<Vector2>();
		public List<Color32> Colors = new List<Color32>();
		public List<int> Indicies = new List<int>();
	}

	public class Particle
	{
		public Matrix4x4 TRS;
		public ParticleMesh mesh;
		public Material material;
	}

	/// <summary>One mesh per live particle of the system; the stand-in's systems have none.</summary>
	public static IEnumerable<Particle> Build(ParticleSystem particles)
	{
		yield break;
	}
}
