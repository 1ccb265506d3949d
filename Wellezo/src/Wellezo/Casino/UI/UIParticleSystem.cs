/*
 * Draws the particles of the sibling ParticleSystem as a UI widget's geometry, so that its panel
 * can sort and clip them. On each fill it builds per-particle meshes and moves every vertex into
 * the panel's render space. It drops the vertices that rect clipping rejects and appends the rest
 * with their UVs and colours. A triangle is kept only if all three of its corners survived.
 */
using UnityEngine;
using Wellezo.Casino.Platform;
using Wellezo.Casino.Unity;
using Wellezo.Core.Util;

namespace Wellezo.Casino.UI
{
	/// <summary>
	/// Renders particle systems using UIWidget so they can be sorted and clipped by uiPanel
	/// </summary>
	[RequireComponent(typeof(ParticleSystem))]
	public class UIParticleSystem : UIWidget
	{
		public int renderQueueNudge = 0;

		/// <summary>
		/// Assigning shader has no effect on this widget.
		/// </summary>
		public override Shader shader
		{
			set
			{
			}
		}

		protected override void Awake()
		{
			Logger.DebugAssert(GetComponent<ParticleSystem>() != null,
			                   "UIParticleSystem cannot work without a ParticleSystem component.");
			base.Awake();
		}

		void OnDestroy()
		{
			material = null;
		}

		public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
		{
			ParticleSystem particles = GetComponent<ParticleSystem>();
			UIPanel panel = UIPanel.Find(transform);
			
			PanelRectInfo rectInfo;
			panel.GetPanelRectInfo(out rectInfo);
			WidgetClipParams clipping = WidgetClipParams.FromClipInfo(rectInfo, panel, pivotOffset);
			
			foreach (var particle in ParticleMeshBuilder.Build(particles))
			{
				var matrix = clipping.worldToRenderMatrix * particle.TRS;

				// The index of the first vertex this particle adds, so that remap entries become
				// absolute positions in verts.
				var countVerts = verts.size;
				
				int count = 0;
				int[] remap = new int[particle.mesh.Verticies.Count];
				for (int ix = 0; ix < particle.mesh.Verticies.Count; ++ix)
				{
					Vector3 newVert = matrix.MultiplyPoint3x4(particle.mesh.Verticies[ix]);
					// A value of -1 marks a clipped vertex. As an example, with verts.size at 12,
					// the first kept vertex maps to 12 and the next to 13.
					remap[ix] = -1;

					// A true result from adjustVertex drops the vertex, and with rect clipping off
					// every vertex is kept.
					if (enableRectClipping == false || clipping.adjustVertex(ref newVert) == false)
					{
						remap[ix] = countVerts + count;
						verts.Add(newVert);

						uvs.Add(particle.mesh.UVs[ix]);
						cols.Add(particle.mesh.Colors[ix]);
						count++;
					}
				}

				if (count > 0)
				{
					// For example, a starting queue of 3000, a nudge of 2 and a particle material
					// queue of 10 give 3012. Each particle with kept vertices sets the queue
					// again, so the last such particle decides it.
					UpdateRenderQueue(panel.startingRenderQueue + renderQueueNudge + particle.material.renderQueue);
					
					// Indices are read three at a time as triangles, so the index count must be a
					// multiple of three.
					for (int ix = 0, len = particle.mesh.Indicies.Count; ix < len; )
					{
						int a = remap[particle.mesh.Indicies[ix++]];
						int b = remap[particle.mesh.Indicies[ix++]];
						int c = remap[particle.mesh.Indicies[ix++]];
						if (a < 0 || b < 0 || c < 0)
						{
							continue;
						}
						indices.Add(a);
						indices.Add(b);
						indices.Add(c);
					}
				}
			}
		}

		private void UpdateRenderQueue(int newRenderQueue)
		{
			if (material.renderQueue != newRenderQueue)
			{
				material.renderQueue = newRenderQueue;
			}
		}
	}
}
