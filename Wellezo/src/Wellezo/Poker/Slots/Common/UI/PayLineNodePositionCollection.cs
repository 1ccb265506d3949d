/*
 * Anchors set in the scene for drawing pay lines: corner transforms, an end cap distance, the grid
 * size, and node transforms read at the index reel * numberOfRows + row.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using System.Collections.Generic;
	using UnityEngine;
	using Wellezo.Casino.Unity;
	
	public class PayLineNodePositionCollection : Behavior
	{
		public Transform topLeft;
		public Transform bottomRight;
		public float endCapDistance;
		public int numberOfRows;
		public int numberOfColumns;
		public List<Transform> transforms;
	}
}
