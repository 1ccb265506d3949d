using UnityEngine;
using Wellezo.Casino.Unity.UI;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// How an instantiated prefab is placed: its parent, the view it belongs to and where it sits.
	/// </summary>
	public class InstantiatePrefabExtras
	{
		public enum PositioningMode
		{
			RESET_TO_IDENTITY
		}

		public readonly bool attachToView;
		public readonly Transform parent;
		public readonly PositioningMode positioningMode;
		public readonly View view;

		public InstantiatePrefabExtras(bool attachToView, Transform parent, PositioningMode positioningMode, View view)
		{
			this.attachToView = attachToView;
			this.parent = parent;
			this.positioningMode = positioningMode;
			this.view = view;
		}

		/// <summary>
		/// RESET_TO_IDENTITY puts the prefab at its parent's origin.
		/// </summary>
		public Vector3 LocalPosition
		{
			get { return Vector3.zero; }
		}
	}
}
