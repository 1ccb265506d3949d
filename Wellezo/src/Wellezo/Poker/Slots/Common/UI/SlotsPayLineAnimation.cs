/*
 * Base for pay line animations drawn by a PaylineLineDrawer. After the base subscriptions, Start
 * fills the drawer's start points from the pay line model's nodes. It uses the node position
 * collection when one is set, and a unit grid otherwise. DrawerAlpha changes only the alpha of the
 * straight and curve colors and records it in currentAlpha. The color helpers forward to the
 * drawer when one is assigned.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using System.Collections;
	using Wellezo.Casino.Unity;
	using Wellezo.Poker.Slots.Common;
	
	using System.Collections.Generic;
	using UnityEngine;
	using Wellezo.Poker.Slots.Common.Model;
	
	public partial class SlotsPayLineAnimation : PayLineAnimation
	{
		public PaylineLineDrawer drawer;
		public bool allowColorChange = false;
		
		/// <summary>
		/// Shared with subclasses so they can tell whether an animation routine is running.
		/// </summary>
		protected bool isPlaying = false;
		protected float currentAlpha = 0.0f;
		
		private Transform			lineContainerValue			= null;
		/// <summary>
		/// The child "line container" is created on first access and reused after that.
		/// </summary>
		protected Transform lineContainer
		{
			get
			{
				if (this.lineContainerValue == null)
				{
					this.lineContainerValue = this.CreateChild("line container").transform;
				}
				
				return this.lineContainerValue;
			}
			
			private set
			{
				this.lineContainerValue = value;
			}
		}
		
		protected override void Start()
		{
			base.Start();
			
			if (this.nodePositions != null)
			{
				// payLine.model must be set by now, because its nodes are read here.
				this.PositionEndPoints(this.drawer, this.nodePositions, this.payLine.model.nodes, this.nodePositions.transform.position);
			}
			else
			{
				this.PositionEndPoints(this.drawer, this.payLine.model.nodes, this.payLine.transform.position);
			}
		}
		
		protected override void PlayOnce()
		{
		}
		
		protected override void PlayLoop()
		{
		}
		
		protected override void Stop()
		{
		}

		public void ForceSetColor(Color color)
		{
			// Unity's bool test skips a drawer that is null or destroyed.
			if (this.drawer)
			{
				this.drawer.ForceSetColor(color);
			}
		}

		public void SetColor(Color color)
		{
			if (this.drawer)
			{
				this.drawer.SetColor(color);
			}
		}
		
		// Protected.
		protected void DrawerAlpha(float val)
		{
			// New Color values keep red, green and blue unchanged and replace only the alpha.
			this.drawer.colorStraightLine = new Color(
				this.drawer.colorStraightLine.r,
				this.drawer.colorStraightLine.g,
				this.drawer.colorStraightLine.b,
				val);
			this.drawer.colorCurve = new Color(
				this.drawer.colorCurve.r,
				this.drawer.colorCurve.g,
				this.drawer.colorCurve.b,
				val);
			
			this.currentAlpha = val;
		}
		
		// Private.
		/// <summary>
		/// With no node positions, each node sits one unit a reel to the right and one unit a row down
		/// from the offset.
		/// </summary>
		private void PositionEndPoints(PaylineLineDrawer drawer, IList<PayLineNode> nodes, Vector3 offset)
		{
			if ((drawer == null) || (nodes == null))
			{
				return;
			}

			// Both lists are rebuilt so that they stay the same length, one entry per node.
			drawer.startpoints.Clear();
			drawer.endpoints.Clear();
			foreach (PayLineNode node in nodes)
			{
				// Rows go downward. For example, reel 2, row 1 with offset (0.5, 0, 0) gives (2.5,
				// -1, 0).
				drawer.startpoints.Add(new Vector3(node.Reel, -node.Row, 0.0f).Plus(offset));
				drawer.endpoints.Add(null);
			}
		}

		/// <summary>
		/// Places nodes at the collection's transforms, then appends every transform the line does
		/// not use.
		/// </summary>
		private void PositionEndPoints(PaylineLineDrawer drawer, PayLineNodePositionCollection nodePositions, IList<PayLineNode> nodes, Vector3 offset)
		{
			if ((drawer == null) ||
				(nodePositions == null) ||
				(nodePositions.transforms == null) ||
				(nodes == null))
			{
				return;
			}

			int numPositions = nodePositions.transforms.Count;
			int numNodes = nodes.Count;
			List<Transform> positionsUsed = new List<Transform>();

			for (int nodeIndex = 0; nodeIndex < numNodes; nodeIndex++)
			{
				var reelRow = nodes[nodeIndex];
				// Transforms are stored reel by reel. With 3 rows, reel 2, row 1 maps to index 7.
				int positionIndex = reelRow.Reel * nodePositions.numberOfRows + reelRow.Row;
				Transform nodeTransform = nodePositions.transforms[positionIndex];
				// This writes by index without clearing, so startpoints and endpoints must already
				// hold at least one entry per node.
				drawer.startpoints[nodeIndex] = nodeTransform.position.Plus(offset);
				positionsUsed.Add(nodeTransform);
				drawer.endpoints[nodeIndex] = null;
			}

			for (int positionIndex = 0; positionIndex < numPositions; positionIndex++)
			{
				Transform nodeTransform = nodePositions.transforms[positionIndex];
				// The check skips transforms that were already placed as nodes, so each transform
				// appears only once.
				if (positionsUsed.Contains(nodeTransform))
				{
					continue;
				}
				
				positionsUsed.Add(nodeTransform);
				drawer.startpoints.Add(nodeTransform.position.Plus(offset));
				drawer.endpoints.Add(null);
			}
		}
	}
}
