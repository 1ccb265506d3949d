using System;
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Loading spinner.
	/// Manages a loading spinner that can be created and published onto UIWidgets.
	/// </summary>
	public class LoadingSpinner : IDisposable
	{
		private const string LoadingOverlayConst = "LoadingOverlay";

		private GameObject loadingSpinner;

		private int width;

		private int height;

		private int depth;

		private Transform transform;

		private bool assignmentInFlight;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='baseWidget'>
		/// Base widget.
		/// </param>
		public LoadingSpinner(UIWidget baseWidget)
		{
			baseWidget.GetRect(ref width, ref height);
			depth = baseWidget.raycastDepth + 100;
			transform = baseWidget.transform;
			Initialize(false);
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='baseObject'>
		/// Base object.
		/// </param>
		public LoadingSpinner(GameObject baseObject)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Wellezo.Casino.Unity.UI.LoadingSpinner"/> class.
		/// </summary>
		/// <param name='width'>
		/// Width.
		/// </param>
		/// <param name='height'>
		/// Height.
		/// </param>
		/// <param name='depth'>
		/// Depth.
		/// </param>
		/// <param name='transform'>
		/// Transform.
		/// </param>
		public LoadingSpinner(int width, int height, int depth, Transform transform)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
			this.transform = transform;
			Initialize(false);
		}

		private void Initialize(bool startSpinner)
		{
		}
		
		public void Start()
		{
		}
		
		public void Stop()
		{
		}

		public void Dispose()
		{
			StopPrefabPoolRequest();
			BackgroundPrefabSpawner.Instance.ClearPoolOfPrefab("LoadingOverlay");
		}

		private void StopPrefabPoolRequest()
		{
		}
	}
}
