/*
 * Draws one pay line: straight segments and curves through its start points, in two colours.
 * The engine renders it; here it holds the points and colours the pay line animations set.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Slots.Common.UI
{
	public class PaylineLineDrawer : Behavior
	{
		public Color colorStraightLine = Color.white;
		public Color colorCurve = Color.white;
		public List<Vector3> startpoints = new List<Vector3>();
		public List<Transform> endpoints = new List<Transform>();

		/// <summary>
		/// Sets both colours as given, alpha included.
		/// </summary>
		public void ForceSetColor(Color color)
		{
			colorStraightLine = color;
			colorCurve = color;
		}

		/// <summary>
		/// Sets both colours, keeping the alpha the line is faded to.
		/// </summary>
		public void SetColor(Color color)
		{
			colorStraightLine = new Color(color.r, color.g, color.b, colorStraightLine.a);
			colorCurve = new Color(color.r, color.g, color.b, colorCurve.a);
		}
	}
}
